/*
 * Sets the inherited level and levelTA fields, then writes a LanguageManager word onto the
 * HiddenObject of each entry at indices 0 to 47 in gameController.hiddenObjectsInThisGame, then
 * calls base.Start(). Everything happens in one pass through the Start override, in that order. A
 * word is bound to an object only by the object's index in the list, so the scene's order and
 * these lines must match.
 */
using UnityEngine;

/// <summary>
/// Subclass with a single member, the Start override; its fields and other behaviour come from
/// LevelXGameXBaseClass.
/// </summary>
public class Level8GameX : LevelXGameXBaseClass
{

	// Use this for initialization
	protected override void Start()
	{
		// Both fields are assigned before base.Start() is called at the end of this method, so
		// they hold these values when base.Start() runs.
		this.level = Enums.WorldLevels.LEVEL_3_TA;
		this.levelTA = Enums.WorldLevels.LEVEL_4;

		// Slot 0 gets the hookah word, slot 1 the Alligator word, up to slot 47 and the crown
		// word. Moving objects in the scene's list without moving these lines swaps their words.
		// If no HiddenObject is found on an entry, the assignment throws, and neither the
		// remaining slots nor base.Start() are handled.
		this.gameController.hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.hookah;
		this.gameController.hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.Alligator;
		this.gameController.hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.telephone;
		this.gameController.hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.bricks;
		this.gameController.hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
		this.gameController.hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.duck;
		this.gameController.hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.knightArmor;
		this.gameController.hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		this.gameController.hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
		this.gameController.hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		this.gameController.hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.bullets;




		// Numbering continues from 10 to 11 across the blank gap above, so no slot is left out
		// between the two groups of assignments.
		this.gameController.hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.seashell;
		this.gameController.hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.chessPiece;
		// whiteRose is a different LanguageManager member from whiteRoses, which Level4GameX uses.
		this.gameController.hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteRose;
		this.gameController.hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.TeddyBears;
		this.gameController.hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
		this.gameController.hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
		this.gameController.hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.champagne;
		this.gameController.hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
		this.gameController.hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.gramophone;
		this.gameController.hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.daisies;
		this.gameController.hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.cherry;
		this.gameController.hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.palette;
		this.gameController.hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.parrot;
		this.gameController.hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.owl;
		this.gameController.hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.heartBox;
		this.gameController.hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.Matches;
		this.gameController.hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.ChristmasOrnament;
		this.gameController.hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
		this.gameController.hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.pipe;
		this.gameController.hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.pencil;
		this.gameController.hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.rat;
		this.gameController.hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.bee;
		this.gameController.hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.thread;
		this.gameController.hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
		this.gameController.hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		this.gameController.hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
		this.gameController.hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.birdCage;
		this.gameController.hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.firelock;
		this.gameController.hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.saddle;
		this.gameController.hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.shoes;
		this.gameController.hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
		this.gameController.hiddenObjectsInThisGame[42].GetComponent<HiddenObject>().translatedWord = LanguageManager.chocolate;
		this.gameController.hiddenObjectsInThisGame[43].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
		this.gameController.hiddenObjectsInThisGame[44].GetComponent<HiddenObject>().translatedWord = LanguageManager.hummingbird;
		this.gameController.hiddenObjectsInThisGame[45].GetComponent<HiddenObject>().translatedWord = LanguageManager.cigar;
		this.gameController.hiddenObjectsInThisGame[46].GetComponent<HiddenObject>().translatedWord = LanguageManager.knife;
		// Index 47 is the highest written, so the list needs at least 48 entries. A shorter one
		// throws at the first missing index. Entries from 48 upward, if any, keep their previous
		// translatedWord.
		this.gameController.hiddenObjectsInThisGame[47].GetComponent<HiddenObject>().translatedWord = LanguageManager.crown;
		 
		// Placed after all 48 assignments, so base.Start() only runs once every word is set. An
		// exception above means it is never called for this level.
		base.Start();
	}
}
