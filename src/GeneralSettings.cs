using UnityEngine;

/// <summary>
/// The game's settings and progress. Slots of gameNumberInLevel and points: 0 level One, 1 Two,
/// 2 Two's time attack, 3 Three, 4 Three TA, 5 Four, 6 Four TA, 7 Five, 8 Five TA; of the world2
/// arrays: 0 Six, 1 Six TA, 2 Seven, 3 Seven TA, 4 Eight, 5 Eight TA, 6 Nine, 7 Nine TA, 8 Ten,
/// 9 Ten TA. Load reads back what the rounds save in PlayerPrefs.
/// </summary>
public static class GeneralSettings
{
	public const string BACKGROUND = "Background";
	public const string BUTTONS = "Buttons";
	public const string BUY_COINS = "BuyCoins";
	public const string ANIM_HOLDER_POSTFIX = "/AnimationHolder";
	public const string COMBO_ONE_POSTFIX = "X1";
	public const string COMBO_TWO_POSTFIX = "X2";
	public const string COMBO_THREE_POSTFIX = "X3";
	public const string COMBO_FOUR_POSTFIX = "X4";
	public const string COMBO_FIVE_POSTFIX = "X5";
	public const string COMBO_SIX_POSTFIX = "X6";
	public const int POINTS_PER_OBJECT = 10000;
	public const int NUMBER_OF_ITEMS = 4;
	public const int LEVEL_TWO = 1;
	public const int CURRENT_GAME_LEVEL_TWO_FIVE = 5;
	public const int MAX_NUMBER_OF_OBJECTS_IN_GAME_LEVEL_TWO_FIVE = 12;
	public const int LEVEL_TEN = 8;
	public const int CURRENT_GAME_TEN_GAME_THREE = 3;

	// Coins of a new player, a hint's price and a won round's reward
	public const int FIRST_COINS = 100;
	public static int coins;
	public static int coinsForHint = 20;
	public static int coinsAddedOnEndOfLevel = 50;

	public static int currentLevel, currentWorld, world2CurrentLevel;
	public static int pointsSum, world2PointsSum;

	public static int[] gameNumberInLevel = new int[9];
	public static int[] points = new int[9];
	public static int[] world2GameNumberInLevel = new int[10];
	public static int[] world2Points = new int[10];

	// The keys the rounds save under, by slot; time-attack slots keep no round number.
	static readonly string[] gameNumberKeys = { "levelOneGameNumber", "levelTwoGameNumber", null, "levelThreeGameNumber", null,
		"levelFourGameNumber", null, "levelFiveGameNumber", null };
	static readonly string[] pointsKeys = { "pointsInLevelOne", "pointsInLevelTwo", "pointsInLevelTwoTA", "pointsInLevelThree",
		"pointsInLevelThreeTA", "pointsInLevelFour", "pointsInLevelFourTA", "pointsInLevelFive", "pointsInLevelFiveTA" };
	static readonly string[] world2GameNumberKeys = { "levelSixGameNumber", null, "levelSevenGameNumber", null,
		"levelEightGameNumber", null, "levelNineGameNumber", null, "levelTenGameNumber", null };
	static readonly string[] world2PointsKeys = { "pointsInLevelSix", "pointsInLevelSixTA", "pointsInLevelSeven",
		"pointsInLevelSevenTA", "pointsInLevelEight", "pointsInLevelEightTA", "pointsInLevelNine", "pointsInLevelNineTA",
		"pointsInLevelTen", "pointsInLevelTenTA" };

	static GeneralSettings()
	{
		Load();
	}

	/// <summary>Reads the saved progress; round numbers start at 1.</summary>
	public static void Load()
	{
		coins = PlayerPrefs.GetInt("coins", FIRST_COINS);
		currentLevel = PlayerPrefs.GetInt("level");
		currentWorld = PlayerPrefs.GetInt("world", 1);
		world2CurrentLevel = PlayerPrefs.GetInt("world2Level");
		pointsSum = world2PointsSum = 0;
		Load(gameNumberInLevel, gameNumberKeys, 1);
		Load(points, pointsKeys, 0);
		Load(world2GameNumberInLevel, world2GameNumberKeys, 1);
		Load(world2Points, world2PointsKeys, 0);
	}

	static void Load(int[] slots, string[] keys, int first)
	{
		for (int i = 0; i < slots.Length; i++)
			slots[i] = keys[i] == null ? first : PlayerPrefs.GetInt(keys[i], first);
	}
}
