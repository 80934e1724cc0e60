/*
 * Labels the 46 hidden objects at indices 0 to 45 of gameController.hiddenObjectsInThisGame with
 * words from LanguageManager, and sets the inherited level and levelTA fields, all inside the
 * Start override before base.Start(). Control runs straight through: level fields, then each index
 * in ascending order, then the base start-up. Objects and words are tied only by position, so this
 * file and the scene's list must keep the same order.
 */
using UnityEngine;




/// <summary>
/// Only overrides Start; everything else, including gameController, level and levelTA, is inherited
/// from LevelXGameXBaseClass.
/// </summary>
public class Level7GameX : LevelXGameXBaseClass
{
	// Use this for initialization
	protected override void Start()
	{
		// Written before the closing base.Start() call, so these are the two values stored in the
		// fields when that call runs.
		this.level = Enums.WorldLevels.LEVEL_2_TA;
		this.levelTA = Enums.WorldLevels.LEVEL_3;


		// Slot 0 gets the buddha word, slot 1 the sunflowers word, and so on. Reordering the
		// scene's list without a matching reorder here gives objects each other's words. An entry
		// without a HiddenObject component makes its line throw. That ends Start before
		// base.Start() and leaves later slots unlabeled.
		this.gameController.hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.buddha;
		this.gameController.hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunflowers;
		this.gameController.hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.monkey;
		this.gameController.hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.FlyingCarpet;
		this.gameController.hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.WickerBasket;
		this.gameController.hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.tulips;
		this.gameController.hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.violin;
		this.gameController.hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.Cricket;
		this.gameController.hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
		this.gameController.hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		this.gameController.hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.seagull;




		// The blank gap above skips no index: numbering carries on from 10 to 11, so every slot
		// from 0 to 45 is still labeled.
		this.gameController.hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.pillow;
		// owls is a separate LanguageManager member from the singular owl used in Level5GameX and
		// Level8GameX.
		this.gameController.hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.owls;
		this.gameController.hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
		this.gameController.hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.cake;
		this.gameController.hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
		this.gameController.hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.lamp;
		this.gameController.hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.cashRegister;
		this.gameController.hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.Envelope;
		this.gameController.hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.lizard;
		this.gameController.hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
		this.gameController.hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;
		this.gameController.hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.iron;
		this.gameController.hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.Clew;
		this.gameController.hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.Strawberries;
		this.gameController.hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.cameraHO;
		this.gameController.hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.Lute;
		this.gameController.hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.saltAndPepper;
		this.gameController.hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.ladybug;
		this.gameController.hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.dog;
		this.gameController.hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.apples;
		this.gameController.hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.seashell;
		this.gameController.hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.saxophone;
		this.gameController.hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.GreyBird;
		this.gameController.hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.knife;
		this.gameController.hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.peaches;
		this.gameController.hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		this.gameController.hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.woodpecker;
		this.gameController.hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
		this.gameController.hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.snake;
		this.gameController.hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.hairBrush;
		this.gameController.hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.Peacock;
		this.gameController.hiddenObjectsInThisGame[42].GetComponent<HiddenObject>().translatedWord = LanguageManager.locomotive;
		this.gameController.hiddenObjectsInThisGame[43].GetComponent<HiddenObject>().translatedWord = LanguageManager.pineCones;
		this.gameController.hiddenObjectsInThisGame[44].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
		// Index 45 is the last one read, so the list needs at least 46 entries or Start throws
		// before reaching base.Start(). Any entries from index 46 on keep their earlier
		// translatedWord.
		this.gameController.hiddenObjectsInThisGame[45].GetComponent<HiddenObject>().translatedWord = LanguageManager.iceCream;

		// Reached only after all 46 assignments succeed, so this method never passes a partly
		// labeled list on to the base start-up.
		base.Start();
	}
}
