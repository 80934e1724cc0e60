/*
 * Labels each hidden object of the level-4 scene with its word from LanguageManager, then hands
 * control to the shared base start-up. Start runs in three phases. It sets the two level fields,
 * then writes a translatedWord onto the HiddenObject component of each of the first 50 entries in
 * gameController.hiddenObjectsInThisGame, then calls base.Start(). Words are matched to objects
 * only by list position, so the order of the scene's list and the order of these assignments must
 * agree.
 */
using UnityEngine;

/// <summary>
/// Its only member is the Start override; gameController, level and levelTA are inherited from
/// LevelXGameXBaseClass, so anything else the level does lives there.
/// </summary>
public class Level4GameX : LevelXGameXBaseClass
{

	// Use this for initialization
	protected override void Start()
	{
		// Both level identifiers are written before base.Start() is called at the end, so they
		// already hold these values when base.Start() runs. Moving that call above this line would
		// let it run with whatever the fields held before.
		this.level = Enums.WorldLevels.LEVEL_4;
		this.levelTA = Enums.WorldLevels.LEVEL_4_TA;

		// Index 0 of the list gets the nest word, index 1 the faucet word, and so on up to index
		// 49. If the scene's list is reordered, each object shows the word of whatever used to sit
		// at its slot. Each line looks up the HiddenObject component again. An entry without that
		// component makes the assignment throw, which stops Start before base.Start().
		this.gameController.hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.nest;
		this.gameController.hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.faucet;
		this.gameController.hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteRoses;
		this.gameController.hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.champagne;
		this.gameController.hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.Figurine;
		this.gameController.hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.lobster;
		this.gameController.hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.letterK;
		this.gameController.hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.wrench;
		this.gameController.hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.shovel;
		this.gameController.hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
		this.gameController.hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
		this.gameController.hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.buddha;
		this.gameController.hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
		this.gameController.hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		this.gameController.hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.heart;
		this.gameController.hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
		this.gameController.hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.woodenDoll;
		this.gameController.hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.hammer;
		this.gameController.hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.saber;
		this.gameController.hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.pipe;
		this.gameController.hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
		this.gameController.hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.dartBoard;
		this.gameController.hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.VaseOfFlowers;
		this.gameController.hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.comb;
		this.gameController.hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
		this.gameController.hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.angels;
		this.gameController.hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.frenchHorn;
		this.gameController.hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		this.gameController.hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.firelock;
		this.gameController.hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
		this.gameController.hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
		this.gameController.hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.billiardBall;
		this.gameController.hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
		this.gameController.hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.backpack;
		this.gameController.hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.HighVoltageSign;
		this.gameController.hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.record;
		this.gameController.hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		this.gameController.hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.goblet;
		this.gameController.hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.lemon;
		this.gameController.hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
		this.gameController.hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.bunny;
		this.gameController.hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.playingCards;
		this.gameController.hiddenObjectsInThisGame[42].GetComponent<HiddenObject>().translatedWord = LanguageManager.sandwich;
		this.gameController.hiddenObjectsInThisGame[43].GetComponent<HiddenObject>().translatedWord = LanguageManager.rope;
		this.gameController.hiddenObjectsInThisGame[44].GetComponent<HiddenObject>().translatedWord = LanguageManager.baseballGlove;
		this.gameController.hiddenObjectsInThisGame[45].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
		this.gameController.hiddenObjectsInThisGame[46].GetComponent<HiddenObject>().translatedWord = LanguageManager.bread;
		this.gameController.hiddenObjectsInThisGame[47].GetComponent<HiddenObject>().translatedWord = LanguageManager.handGrenade;
		this.gameController.hiddenObjectsInThisGame[48].GetComponent<HiddenObject>().translatedWord = LanguageManager.cigar;
		// Index 49 is the highest one written, so the list needs at least 50 entries. With fewer,
		// Start throws at the first missing index and never reaches base.Start(). Entries at index
		// 50 and above, if any, keep whatever translatedWord they already had.
		this.gameController.hiddenObjectsInThisGame[49].GetComponent<HiddenObject>().translatedWord = LanguageManager.Carnation;



		// Called last so the base start-up finds the level fields and every translatedWord already
		// in place. An exception in any assignment above means this call never happens.
		base.Start();
	}
}
