/// <summary>
/// Slots of GeneralSettings' world one arrays that some rounds name.
/// </summary>
public enum Level
{
	FourTimeAttackMode = 6,
	LevelFive = 7
}
