/*
 * Gives the first 48 entries of gameController.hiddenObjectsInThisGame their translatedWord from
 * LanguageManager, and sets the two inherited level fields before handing over to base.Start().
 * Unity calls the Start override once. Inside it the level fields come first, then one assignment
 * per index from 0 to 47, then the base call. Each word reaches its object only through the
 * object's position in the list.
 */
using UnityEngine;

/// <summary>
/// Adds nothing but the Start override to LevelXGameXBaseClass, from which gameController, level
/// and levelTA are inherited.
/// </summary>
public class Level6GameX : LevelXGameXBaseClass
{

	// Use this for initialization
	protected override void Start()
	{
		// These two identifiers are what base.Start() finds in level and levelTA when it runs,
		// since both are written before that call. Change them here, not after base.Start().
		this.level = Enums.WorldLevels.LEVEL_1;
		this.levelTA = Enums.WorldLevels.LEVEL_2;

		// Slot 0 gets the cannon word, slot 1 the chessSet word, through slot 47 and the Raven
		// word. The order of the scene's list and the order of these lines must match, or objects
		// display the wrong words. If an entry lacks a HiddenObject component, there is nothing to
		// write to and the assignment throws, so the rest of Start, including base.Start(), is
		// skipped.
		this.gameController.hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.cannon;
		this.gameController.hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.chessSet;
		this.gameController.hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.pineapple;
		this.gameController.hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.babyStroller;
		this.gameController.hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.hamburger;
		// whiteUmbrella is its own LanguageManager member, separate from the umbrella member that
		// Level4GameX and Level5GameX use.
		this.gameController.hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteUmbrella;
		this.gameController.hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.mushrooms;
		this.gameController.hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;
		this.gameController.hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.ChestJewelryBox;
		this.gameController.hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.grapes;
		this.gameController.hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.tulip;
		this.gameController.hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.keys;
		this.gameController.hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
		this.gameController.hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.croissant;
		this.gameController.hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.Moth;
		this.gameController.hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.Strawberries;
		this.gameController.hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.nest;
		this.gameController.hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
		this.gameController.hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.lion;
		this.gameController.hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
		this.gameController.hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.seashell;
		this.gameController.hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.Ducks;
		this.gameController.hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
		this.gameController.hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.daisies;
		this.gameController.hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
		this.gameController.hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.RedRoses;
		this.gameController.hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.balloon;
		this.gameController.hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.broom;
		this.gameController.hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.swan;
		this.gameController.hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
		this.gameController.hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.accordion;
		this.gameController.hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
		this.gameController.hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.teddyBear;
		this.gameController.hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.RollerSkates;
		this.gameController.hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.clown;
		this.gameController.hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.perfume;
		this.gameController.hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
		this.gameController.hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.train;
		this.gameController.hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
		this.gameController.hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.crown;
		this.gameController.hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.balletShoes;
		this.gameController.hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.wateringCan;
		this.gameController.hiddenObjectsInThisGame[42].GetComponent<HiddenObject>().translatedWord = LanguageManager.handFan;
		this.gameController.hiddenObjectsInThisGame[43].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
		this.gameController.hiddenObjectsInThisGame[44].GetComponent<HiddenObject>().translatedWord = LanguageManager.orange;
		this.gameController.hiddenObjectsInThisGame[45].GetComponent<HiddenObject>().translatedWord = LanguageManager.rabbit;
		this.gameController.hiddenObjectsInThisGame[46].GetComponent<HiddenObject>().translatedWord = LanguageManager.firelock;
		// Index 47 is the highest written, so the list needs at least 48 entries. With fewer, the
		// first missing index throws and base.Start() never runs. Entries from index 48 upward, if
		// present, keep their old translatedWord.
		this.gameController.hiddenObjectsInThisGame[47].GetComponent<HiddenObject>().translatedWord = LanguageManager.Raven;
		// Sits directly after the last assignment with nothing between, so base.Start() runs only
		// once all 48 words have been written.
		base.Start();
	}
}
