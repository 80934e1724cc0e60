/// <summary>
/// Play state shared by the level controllers and their rounds.
/// </summary>
public static class Variables
{
	public static bool startGame;
	public static bool pauseOn;
	public static bool isZooming;
	public static bool isMovingZoomedImage;
}
