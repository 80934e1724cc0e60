/*
 * Runs the per-level setup and collider unlocking for one game level on top of
 * GameControllerBaseClass. On Awake it runs the base setup and, when the settings report game 1
 * for the current world-2 level, starts an asset check coroutine on the scene's AssetsController.
 * Each EnableCollider call reads the first entry of the inherited hiddenObjectsDictionary, turns
 * on the Collider2D of the matching object in hiddenObjectsInThisGame and then removes that entry,
 * so repeated calls work through the collection one item at a time. The static name table lists
 * the items in the same order as the switch, numbered from 1 where the array is indexed from 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevel7 : GameControllerBaseClass
{
    #region Fields
    /// <summary>
    /// Maps each item name of this level to a 1-based number that is one more than the
    /// hiddenObjectsInThisGame index EnableCollider uses for that name; for example, Cricket is 8
    /// here and index 7 in the switch. The names match the switch cases character for character, so
    /// renaming one here means changing the case as well. Because the table is static, every
    /// instance of this class shares it.
    /// </summary>
    static Dictionary<string, int> itemsInLevelDictionary = new Dictionary<string, int>() {
        { "Buddha", 1 },    //B
        { "Sunflowers", 2 },    //S1
        { "Monkey", 3 },    //M
        { "Flying Carpet", 4 }, //F
        { "Wicker Basket", 5 }, //W
        { "Tulips", 6 },    //T
        { "Violin", 7 },    //V
        { "Cricket", 8 },   //C
        { "Globe", 9 },//G
        { "Mask", 10 },  //M
        { "Seagull", 11 },  //S2
        { "Lobster", 12 },  //L
        { "Owls", 13 }, //O
        { "Coins", 14 },    //C
        { "Cake", 15 }, //C
        { "Pitcher", 16 },  //P
        { "Lamp", 17 },    //L
        { "Cash Register", 18 },    //C
        { "Envelope", 19 }, //E
        { "Lizard", 20 }, // L
        { "Present", 21 }, //  P
        { "Books", 22 }, //   B
        { "Iron", 23 }, //   I
        { "Clew", 24 }, //   C
        { "Strawberries", 25 }, //S
        { "Camera", 26 }, //C
        { "Flute", 27 }, //F
        { "Salt and Pepper", 28 }, //    S & P
        { "Ladybug", 29 },
        { "Dog", 30 },
        { "Apples", 31 },
        { "Seashell", 32 },
        { "Saxophone", 33 },
        { "Grey Bird", 34 },
        { "Knife", 35 },
        { "Peaches", 36 },
        { "Frog", 37 },
        { "Woodpecker", 38 },
        { "Hat", 39 },
        { "Snake", 40 },
        { "Hair Brush", 41 },
        { "Peacock", 42 },
        { "Locomotive", 43 },
        { "Pine Cones", 44 },
        { "Angel", 45 },
        { "Ice Cream", 46 }

    };
    #endregion

    #region Methods
    /// <summary>
    /// Unity calls Awake once when the component loads. This override keeps the base behaviour and
    /// adds the level's asset check.
    /// </summary>
    protected override void Awake()
    {
        // Runs the base class's Awake first, so its setup exists before the check below. Dropping
        // this call would skip that setup for this level.
        base.Awake();

        // The asset check starts only when the world2GameNumberInLevel entry for
        // world2CurrentLevel equals 1. Any other value ends Awake after the base call.
        // world2CurrentLevel must be a valid index or key into that collection.
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel] == 1)
        {
            // With no object tagged AssetsController in the scene, the check is skipped rather
            // than throwing. The next line repeats the same tag lookup.
            if (GameObject.FindGameObjectWithTag("AssetsController") != null)
            {
                // The coroutine runs on this component, so Unity stops it if this object is
                // disabled or destroyed. The tagged object must carry an AssetsController;
                // otherwise GetComponent gives null and the CheckAsset call throws. This level
                // passes false, SCENE and 8.
                StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, 8));
            }
        }
    }

    /// <summary>
    /// Enables at most one collider per call and uses up one entry of hiddenObjectsDictionary. The
    /// entries are therefore consumed in the collection's enumeration order, one call at a time.
    /// </summary>
    public override void EnableCollider()
    {
        // When the collection is empty the method does nothing, so calls after the last item have
        // no effect.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // First() takes the entry the collection enumerates first. The switch sends its key to
            // the array slot at the item's table number minus one; for example, Monkey (3) maps to
            // index 2. hiddenObjectsInThisGame must hold at least 46 objects in this order, each
            // with a Collider2D, or the chosen line throws.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Buddha":
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sunflowers":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Monkey":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Flying Carpet":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Wicker Basket":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tulips":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Violin":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cricket":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Globe":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Mask":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Seagull":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lobster":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Owls":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Coins":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cake":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pitcher":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lamp":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cash Register":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Envelope":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lizard":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Present":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Books":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Iron":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Clew":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Strawberries":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Camera":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Flute":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Salt and Pepper":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ladybug":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dog":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Apples":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Seashell":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Saxophone":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Grey Bird":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Knife":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Peaches":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Frog":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Woodpecker":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hat":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Snake":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hair Brush":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Peacock":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Locomotive":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pine Cones":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Angel":
                    hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true;
                    break;
                // Ice Cream is the last case and uses index 45. A key that matches no case leaves
                // the switch without enabling anything, but the entry is still removed below.
                case "Ice Cream":
                    hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true;
                    break;
            };
            // Removal comes after the switch. First() here returns the same entry as above because
            // nothing changed in between, so the next call sees the following item.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
    #endregion
}
