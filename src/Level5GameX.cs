/*
 * Sets the level-5 identifiers and gives the first 46 entries of
 * gameController.hiddenObjectsInThisGame their translatedWord from LanguageManager, then runs the
 * base start-up. All the work happens in the Start override: level fields first, then one
 * assignment per list index from 0 to 45, then base.Start(). Objects and words are paired only by
 * position in the list. The block comment after Start lists the same 46 names in the same order as
 * the assignments.
 */
using UnityEngine;

/// <summary>
/// Its only member is the Start override; the fields written here and the level's other behaviour
/// belong to LevelXGameXBaseClass.
/// </summary>
public class Level5GameX : LevelXGameXBaseClass
{

	// Use this for initialization
	protected override void Start()
	{
		// level and levelTA are set ahead of base.Start(), which is the last statement, so they
		// are in place when it runs. Setting them after that call would leave the base start-up to
		// run with their previous values.
		this.level = Enums.WorldLevels.LEVEL_5;
		this.levelTA = Enums.WorldLevels.LEVEL_5_TA;

		// Slot 0 gets the umbrella word, slot 1 the harp word, and so on. Reordering the scene's
		// list without reordering these lines gives objects the wrong words. Each line looks up
		// HiddenObject on the entry again, and an entry lacking it makes the assignment throw,
		// ending Start before base.Start().
		this.gameController.hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
		this.gameController.hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.harp;
		this.gameController.hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.owl;
		this.gameController.hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.cherry;
		this.gameController.hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.pipe;
		this.gameController.hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.frenchHorn;
		this.gameController.hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.coffee;
		this.gameController.hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.yellowRoses;
		this.gameController.hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.microscope;
		this.gameController.hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.balletShoes;
		this.gameController.hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		this.gameController.hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.goblet;
		this.gameController.hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.bunny;
		this.gameController.hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.balletDancer;
		this.gameController.hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.ladle;
		this.gameController.hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		this.gameController.hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
		this.gameController.hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;
		this.gameController.hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.doll;
		this.gameController.hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.lipstick;
		this.gameController.hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;
		this.gameController.hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.champagne;
		this.gameController.hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
		this.gameController.hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.jamJar;
		// angel is the singular LanguageManager member, distinct from the angels member that
		// Level4GameX assigns.
		this.gameController.hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
		this.gameController.hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.pigeon;
		this.gameController.hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
		this.gameController.hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.WoodenChest;
		this.gameController.hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.perfume;
		this.gameController.hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.redRose;
		this.gameController.hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
		this.gameController.hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.clown;
		this.gameController.hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.binoculars;
		this.gameController.hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
		this.gameController.hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
		this.gameController.hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.ChristmasBells;
		this.gameController.hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		this.gameController.hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.shavingBrush;
		this.gameController.hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.cupcake;
		this.gameController.hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.parrot;
		this.gameController.hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.orange;
		this.gameController.hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.KitchenTimer;
		this.gameController.hiddenObjectsInThisGame[42].GetComponent<HiddenObject>().translatedWord = LanguageManager.raspberry;
		this.gameController.hiddenObjectsInThisGame[43].GetComponent<HiddenObject>().translatedWord = LanguageManager.teddyBear;
		this.gameController.hiddenObjectsInThisGame[44].GetComponent<HiddenObject>().translatedWord = LanguageManager.sewingMachine;
		// Index 45 is the last one written, so the list must hold at least 46 entries. A shorter
		// list throws partway through. In a longer list, entries from index 46 on keep their
		// existing translatedWord values.
		this.gameController.hiddenObjectsInThisGame[45].GetComponent<HiddenObject>().translatedWord = LanguageManager.goldenFrame;


		// Runs only after every assignment above has succeeded, so the base start-up always sees
		// the level fields and all 46 words already set.
		base.Start();
	}
	/*
	 * 
	 * 

Umbrella
Harp 
Owl
Cherry
Pipe
French horn
Coffee
Yellow roses
Microscope
Ballet shoes
Butterfly 
Goblet
Bunny
Ballet dancer
Ladle 
Frog
Cat
Books 
Doll
Lipstick
Guitar 
Champagne
Cocktail
Jam jar
Angel
Pigeon 
Hat
Wooden chest
Perfume
Red rose
Ship
Clown
Binoculars 
Present
Pitcher
Christmas bells
Mask
Shaving brush
Cupcake
Parrot
Orange
Kitchen timer
Raspberry
Teddy bear
Sewing machine
Golden frame
	 */ 
}
