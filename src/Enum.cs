namespace Assets.Scripts.Levels_and_Games.World_2.Level_8
{
	public static class Enum
	{
		/// <summary>Level Nine's slots in GeneralSettings' world2 arrays.</summary>
		public enum LevelNumber
		{
			World_2_Level_8_jungle = 6,
			World_2_Level_9_Countdown = 7
		}
	}
}
