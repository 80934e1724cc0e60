// Does Unity's part for one level: builds its scene in code, as the engine would load it, with blank
// placeholders for the art, and turns typed commands into the player's touches and button presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in its constructor every object a level controller expects, hands them to the
/// controller's public fields by reflection, and then drives play through Engine one frame at a
/// time. Run turns a typed command into a tap, a key release or a message to the controller. State
/// reads the shown texts, the score, the coins and the markers back out.
/// </summary>
public class LevelScene
{
	/// <summary>
	/// The frame length passed to every Engine call made here, in seconds.
	/// </summary>
	public const float FrameTime = 0.02f;
	// The scripts start play 1.25 s after the scene loads.
	public const float StartUpTime = 1.5f;
	/// <summary>
	/// Indexed by a games field's fifth character minus '1': a field named "game3" gives '3' - '1'
	/// = 2, so "Three" and the round type "Level" + level + "GameThree". Only the digits 1 to 6 fit
	/// this array.
	/// </summary>
	static readonly string[] roundWords = { "One", "Two", "Three", "Four", "Five", "Six" };

	/// <summary>
	/// Created from the level word, so the same scene code serves every level; Set, Press and Score
	/// all reach the game through it.
	/// </summary>
	public readonly MonoBehaviour controller;
	/// <summary>
	/// These five holders are passed into the controller's fields by Set; Find and State read the
	/// same objects back.
	/// </summary>
	public readonly ItemsL7 items = new ItemsL7();
	public readonly CombosL7 combos = new CombosL7();
	public readonly MenusL7 menus = new MenusL7();
	public readonly HintL7 hints = new HintL7();
	public readonly BingoL7 bingos = new BingoL7();
	public readonly SoundManager sound;
	/// <summary>
	/// Kept so that State can read what the game writes into these texts.
	/// </summary>
	public readonly Text timeText, highScoreText, penaltyText;
	/// <summary>
	/// Both fonts go to the controller; MakeText gives every text it creates the normal one.
	/// </summary>
	public readonly Font normalFont = new Font { name = "Normal" }, russianFont = new Font { name = "Russian" };
	/// <summary>
	/// Parent of Object_1 … Object_N. Rounds and Find reach object n as child n - 1, so the
	/// children must stay in creation order.
	/// </summary>
	readonly GameObject canvas, hiddenObjects;
	/// <summary>
	/// Kept only so that Showing can count their active markers.
	/// </summary>
	readonly ObjectPooler missMarkers, hintMarkers;

	/// <summary>
	/// Does what the level-select menu would: sets the level's slot for the mode, then loads the
	/// level's scene as a new launch, with the progress read back from PlayerPrefs.
	/// </summary>
	public static LevelScene Launch(string level, bool timeAttack)
	{
		// The scene is reset before anything is built. GeneralSettings.Load rereads PlayerPrefs,
		// so progress that earlier rounds saved shows up in this launch. The Variables flags are
		// static and outlive a scene, so they are cleared here.
		Engine.NewScene();
		GeneralSettings.Load();
		Variables.startGame = Variables.pauseOn = Variables.isZooming = Variables.isMovingZoomedImage = false;

		// For "Three" with time attack, slots is {1, 3, 4}: world 1, and currentLevel becomes
		// slots[2] = 4. For "Six" without it, slots is {2, 0, 1} and world2CurrentLevel becomes 0.
		int[] slots = SceneTables.slots[level];
		GeneralSettings.currentWorld = slots[0];
		if (slots[0] == 1) GeneralSettings.currentLevel = slots[timeAttack ? 2 : 1];
		else GeneralSettings.world2CurrentLevel = slots[timeAttack ? 2 : 1];

		// Everything is built before StartScene, so the scripts start with every field already
		// filled. Running for StartUpTime then carries play past its start.
		LevelScene scene = new LevelScene(level);
		Engine.StartScene();
		Engine.Run(StartUpTime, FrameTime);
		return scene;
	}

	LevelScene(string level)
	{
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		// Every public AudioSource field of SoundManager gets its own child object and source,
		// found by reflection, so a new sound field needs no change here.
		sound = Make("SoundManager", null).AddComponent<SoundManager>();
		foreach (FieldInfo source in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			source.SetValue(sound, Make(source.Name, sound.gameObject).AddComponent<AudioSource>());
		Make("BannerAndInterstital", null).AddComponent<BannerAndInterstital>();
		// The pools get 5 miss markers and 2 hint markers, each created inactive.
		missMarkers = Pool<WrongAnswerObjectPooler>("WrongAnswer", 5);
		hintMarkers = Pool<HintObjectPooler>("Hint", 2);

		GameObject holder = Make("GameController", null);
		// The type name is built from the level word, e.g. "Seven" gives GameControllerLevelSeven,
		// looked up in Assembly-CSharp.
		controller = (MonoBehaviour)holder.AddComponent(Type.GetType("GameControllerLevel" + level + ", Assembly-CSharp"));
		MenuManager menuManager = holder.AddComponent<MenuManager>();

		canvas = Make("Canvas", null);
		menus.gamePlayMenu = Make("GamePlayMenu", canvas);
		menus.highScoreMenu = Make("HighScoreMenu", canvas);
		menus.pauseMenu = Make("PauseMenu", canvas);
		menus.penaltyPauseMenu = Make("PenaltyPauseMenu", canvas);
		menus.startMenu = Make("StartMenu", canvas);
		menus.videoForCoinsMenu = Make("VideoForCoinsMenu", canvas);
		menus.pauseMenu.AddComponent<Animator>();
		// Only the start menu begins inactive; the other five menus start active until the scripts
		// hide them.
		menus.startMenu.SetActive(false);

		ScriptsL7 scripts = new ScriptsL7();
		scripts.highScoreScript = menus.highScoreMenu.AddComponent<HighScoreMenu>();
		scripts.highScoreScript.scoreText = highScoreText = MakeText("Score", menus.highScoreMenu);
		scripts.penaltyPauseMenuScript = menus.penaltyPauseMenu.AddComponent<PenaltyPauseMenu>();
		scripts.penaltyPauseMenuScript.countdownText = penaltyText = MakeText("Countdown", menus.penaltyPauseMenu);
		// PenaltyPauseMenu sends ResumeGame to this controller when its countdown runs out.
		scripts.penaltyPauseMenuScript.levelController = controller;

		GameObject board = menus.gamePlayMenu;
		timeText = MakeText("Time", board);
		// Four list slots, filled by field name: i = 2 sets item2, item2text and item2AnimHolder.
		// ListTexts reads the same four texts.
		for (int i = 1; i <= 4; i++)
		{
			GameObject slot = Make("Item" + i, board);
			typeof(ItemsL7).GetField("item" + i).SetValue(items, slot.AddComponent<Image>());
			typeof(ItemsL7).GetField("item" + i + "text").SetValue(items, MakeText("Text", slot));
			GameObject animHolder = Make("AnimationHolder", slot);
			animHolder.AddComponent<Animation>();
			typeof(ItemsL7).GetField("item" + i + "AnimHolder").SetValue(items, animHolder);
		}
		combos.comboFull = Make("ComboFull", board).AddComponent<Image>();
		hints.hint = Make("Hint", board);
		hints.btnHint = hints.hint.AddComponent<Button>();
		hints.buttonHintAnimHolder = Make("AnimationHolder", hints.hint);
		hints.buttonHintAnimHolder.AddComponent<Animation>();
		hints.lostCoinsAnimator = Make("LostCoins", board).AddComponent<Animator>();
		hints.buyCoinsAnimator = Make("BuyCoins", board).AddComponent<Animator>();
		bingos.bingo = Make("Bingo", board);
		bingos.bingoAnimator = bingos.bingo.AddComponent<Animator>();
		bingos.bingoMultiplierText = MakeText("Multiplier", bingos.bingo);

		// Each name must be a public field of the controller with a type the value can be assigned
		// to, or SetValue throws.
		Set("scripts", scripts);
		Set("items", items);
		Set("combos", combos);
		Set("menus", menus);
		Set("hints", hints);
		Set("bingos", bingos);
		Set("menuManager", menuManager);
		Set("timeText", timeText);
		Set("normalFont", normalFont);
		Set("russianFont", russianFont);

		// The picture: the background under everything, the level's objects on a grid over it.
		Make("Background", null).AddComponent<Collider2D>().size = new Vector2(800, 700);
		// Objects sit 7 to a row, 100 apart, starting at 50. For n = 9, (9 - 1) % 7 = 1 gives x =
		// 150 and (9 - 1) / 7 = 1 gives y = 150. For n = 42 the position is (650, 550).
		hiddenObjects = Make("HiddenObjects", null);
		string[] keys = SceneTables.objects[level];
		for (int n = 1; n <= keys.Length; n++)
		{
			GameObject hiddenObject = Make("Object_" + n, hiddenObjects);
			hiddenObject.transform.position = new Vector3(50 + (n - 1) % 7 * 100, 50 + (n - 1) / 7 * 100, 0);
			hiddenObject.AddComponent<HiddenObject>().hiddenObjectName = keys[n - 1];
			Collider2D box = hiddenObject.AddComponent<Collider2D>();
			box.size = new Vector2(40, 40);
			// Each box starts disabled. Find taps only objects whose box is enabled.
			box.enabled = false;
			Make("AnimationHolder", hiddenObject).AddComponent<Animation>();
		}

		// The rounds, each on its game object, hidden until the controller shows the saved one.
		FieldInfo gamesField = controller.GetType().GetField("games");
		object games = Activator.CreateInstance(gamesField.FieldType);
		gamesField.SetValue(controller, games);
		foreach (FieldInfo gameField in gamesField.FieldType.GetFields())
		{
			GameObject game = Make(gameField.Name, null);
			game.SetActive(false);
			gameField.SetValue(games, game);
			// The field gameTA maps to the TimeAttack round; any other field maps by its fifth
			// character through roundWords.
			string round = "Level" + level + (gameField.Name == "gameTA" ? "TimeAttack" : "Game" + roundWords[gameField.Name[4] - '1']);
			Type roundType = Type.GetType(round + ", Assembly-CSharp");
			// A round with no script type is skipped, and its game object stays empty. A type that
			// is found needs an entry in SceneTables.rounds, or the indexer throws.
			if (roundType == null) continue;
			Component script = game.AddComponent(roundType);
			roundType.GetField("hiddenObjectsInThisGame").SetValue(script,
				SceneTables.rounds[round].Select(n => hiddenObjects.transform.GetChild(n - 1).gameObject).ToArray());
			// The first field whose type is exactly the controller's type receives the controller.
			roundType.GetFields().First(f => f.FieldType == controller.GetType()).SetValue(script, controller);
		}
	}

	/// <summary>
	/// Looks the field up by name on the controller's runtime type.
	/// </summary>
	void Set(string field, object value)
	{
		controller.GetType().GetField(field).SetValue(controller, value);
	}

	static GameObject Make(string name, GameObject parent, string tag = "Untagged")
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		if (parent != null) made.transform.SetParent(parent.transform);
		return made;
	}

	Text MakeText(string name, GameObject parent)
	{
		Text text = Make(name, parent).AddComponent<Text>();
		text.font = normalFont;
		return text;
	}

	/// <summary>
	/// The markers are created before the component is added, so the pooler's children already
	/// exist when it is attached. Each marker carries the tag as both its name and its tag.
	/// </summary>
	static ObjectPooler Pool<T>(string tag, int size) where T : ObjectPooler, new()
	{
		GameObject pool = Make(tag + "Pooler", null);
		for (int i = 0; i < size; i++)
			Make(tag, pool, tag).SetActive(false);
		return pool.AddComponent<T>();
	}

	/// <summary>
	/// The texts come in slot order, 1 to 4.
	/// </summary>
	public Text[] ListTexts()
	{
		return new[] { items.item1text, items.item2text, items.item3text, items.item4text };
	}

	/// <summary>Carries out one command; says why when it changes nothing, else returns null.</summary>
	public string Run(string command)
	{
		// Only the first space splits the input, so "find Photo Camera" gives the command "find"
		// and the argument "Photo Camera". Command words must match exactly, including case.
		string[] words = command.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "find": return Find(argument);
			case "miss":
				// The point (5, 5) lies on the background but outside every object's box. The
				// nearest object is at (50, 50) with a 40-wide box, which spans 30 to 70.
				Engine.Tap(new Vector2(5, 5));
				break;
			case "hint":
				if (!menus.gamePlayMenu.activeInHierarchy || !hints.btnHint.interactable) return "The hint button is off.";
				Press("Hint");
				break;
			case "pause": return ButtonOn(menus.gamePlayMenu, "PauseGame");
			case "resume": return ButtonOn(menus.pauseMenu, "ResumeGame");
			case "yes": return ButtonOn(menus.videoForCoinsMenu, "VideoForCoinsYes");
			case "no": return ButtonOn(menus.videoForCoinsMenu, "VideoForCoinsNo");
			case "back":
				Engine.ReleaseKey(KeyCode.Escape);
				break;
			case "wait":
				float seconds;
				// A rejected or negative value changes nothing. An accepted wait returns without
				// the extra frame the other commands get.
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
					return "wait takes a number of seconds.";
				Engine.Run(seconds, FrameTime);
				return null;
			default:
				return "Unknown command: " + command.Trim();
		}
		// One more frame lets the effect of a miss, hint or back reach the texts before State
		// reads them.
		Engine.Frame(FrameTime);
		return null;
	}

	string Find(string word)
	{
		// A word counts only while some list text equals it and is not empty. The tap then goes to
		// the first object with that translated word whose box is enabled. If a listed word has no
		// such object, the same "not listed" reply comes back.
		HiddenObject target = ListTexts().Any(t => t.text != "" && t.text == word)
			? Enumerable.Range(0, hiddenObjects.transform.childCount)
				.Select(i => hiddenObjects.transform.GetChild(i).GetComponent<HiddenObject>()).FirstOrDefault(h => h.translatedWord == word && h.collider2D.enabled)
			: null;
		if (target == null) return "\"" + word + "\" is not listed.";
		Engine.Tap(target.transform.position);
		Engine.Frame(FrameTime);
		return null;
	}

	string ButtonOn(GameObject menu, string method)
	{
		if (!menu.activeInHierarchy) return "That button is not showing.";
		Press(method);
		Engine.Frame(FrameTime);
		return null;
	}

	void Press(string method)
	{
		// Calls the controller's method of that name through SendMessage.
		controller.SendMessage(method);
	}

	/// <summary>The clock, the list, the score, the bingo, coins, the menus showing, the high score and the markers.</summary>
	public string State()
	{
		// Every field of MenusL7 must hold a GameObject for this cast; the names of the active
		// ones are listed.
		string[] menusShowing = typeof(MenusL7).GetFields().Select(f => (GameObject)f.GetValue(menus))
			.Where(m => m.activeInHierarchy).Select(m => m.name).ToArray();
		return string.Format("clock {0} | list: {1} | score {2} | bingo {3} | coins {4} | menus: {5} | high score {6} | hint markers {7} | miss markers {8}",
			Show(timeText.text), string.Join(", ", ListTexts().Select(t => Show(t.text))), Score(), Show(bingos.bingoMultiplierText.text),
			GeneralSettings.coins, menusShowing.Length == 0 ? "-" : string.Join(", ", menusShowing), Show(highScoreText.text),
			Showing(hintMarkers), Showing(missMarkers));
	}

	public int Score()
	{
		// The pointsSum field must hold an int for this unboxing cast.
		return (int)controller.GetType().GetField("pointsSum").GetValue(controller);
	}

	static int Showing(ObjectPooler pool)
	{
		int count = 0;
		for (int i = 0; i < pool.transform.childCount; i++)
			if (pool.transform.GetChild(i).gameObject.activeSelf) count++;
		return count;
	}

	static string Show(string text)
	{
		// Null and empty texts both show as "-".
		return string.IsNullOrEmpty(text) ? "-" : text;
	}
}
