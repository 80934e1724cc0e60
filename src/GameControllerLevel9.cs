/*
 * Runs the per-level setup and collider unlocking for one game level derived from
 * GameControllerBaseClass. Awake first runs the base setup; when the settings show game 1 of the
 * current world-2 level, it starts an asset check coroutine on the tagged AssetsController. Each
 * EnableCollider call reads the first remaining entry of the inherited hiddenObjectsDictionary,
 * switches on its name to enable the Collider2D at the matching slot of hiddenObjectsInThisGame,
 * and then removes the entry. Successive calls therefore unlock one object each until the
 * collection is empty. The static table lists the 48 names in switch order, numbered from 1
 * against 0-based slots.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevel9 : GameControllerBaseClass
{
    #region Fields
    /// <summary>
    /// Gives each of the level's item names a 1-based number one higher than the array index
    /// EnableCollider uses for it, so Giraffe (4) maps to index 3. Names must match the switch
    /// labels exactly, including the trailing space in "Goblet " and the lowercase h in "Knight
    /// helmet". Being static, the table is shared by all instances.
    /// </summary>
    static Dictionary<string, int> itemsInLevelDictionary = new Dictionary<string, int>() {
        { "Ballet Dancer", 1 },    //BD
        { "Wreath", 2 },    //W
        { "White Umbrella", 3 },    //WU
        { "Giraffe", 4 },    //G
        { "Horns", 5 }, //H
        { "Raven", 6 },    //R
        { "Guitar", 7 },  //G
        { "Mushrooms", 8 },    //M
        { "Teddy Bear", 9 },    //TB
        { "Pineapple", 10 },   //P
        { "Grapes", 11 },  //G
        { "Baby Stroller", 12 },  //BS
        { "Clown", 13 },  //C
        { "Bunny", 14 },  //B
        { "Hand Fan", 15 }, //HF
        { "Mask", 16 },    //M
        { "Goblet ", 17 },  //G
        { "Binoculars", 18 },   //B
        { "Angel", 19 }, //A
        { "Knight helmet", 20 }, //K
        { "Lipstick", 21 }, //    L
        { "Firelock", 22 }, //   F
        { "Hot Dog", 23 }, //    H
        { "Key", 24 }, //   K
        { "Harp", 25 }, //   H
        { "Pine Cones", 26 }, //PC
        { "Globe", 27 }, //  G
        { "Ship", 28 }, //  S
        { "Cocktail", 29 }, //   C
        { "Sunflowers", 30 }, //S
        { "Dog", 31 }, //    D
        { "Shoe", 32 }, //   S
        { "French Fries", 33 }, // FF
        { "Picnic Basket", 34 }, // PB
        { "Blue Bottle", 35 }, //B
        { "Books", 36 }, //  B
        { "Harlequin", 37 }, // H
        { "Chinese Doll", 38 }, //  C
        { "Spyglass", 39 }, //  S
        { "Microscope", 40 }, //   M
        { "Yellow Rose", 41 }, //   YR
        { "Pears", 42 }, // P
        { "Watering Can", 43 }, //   WC
        { "Pancakes", 44 }, //PC
        { "Seashell", 45 }, //S
        { "Sheep", 46 }, // S
        { "Tractor", 47 }, //T
        { "Scroll", 48 } //S

    };
    #endregion

    #region Methods
    /// <summary>
    /// Unity calls this once on load. The override keeps the base Awake and adds this level's asset
    /// check.
    /// </summary>
    protected override void Awake()
    {
        // Runs first so the base class's setup is in place before the check. Removing it would
        // skip that setup for this level.
        base.Awake();

        // Only an entry of exactly 1 in world2GameNumberInLevel at world2CurrentLevel starts the
        // check. Other values leave Awake right after the base call. world2CurrentLevel must be a
        // valid position or key in that collection.
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel] == 1)
        {
            // When no object carries the AssetsController tag, the check is skipped rather than
            // throwing. The following line searches for the tag a second time.
            if (GameObject.FindGameObjectWithTag("AssetsController") != null)
            {
                // The coroutine belongs to this component, so Unity stops it if the object is
                // disabled or destroyed. The tagged object must have an AssetsController, since a
                // null result from GetComponent makes the call throw. This level passes false,
                // SCENE and 10.
                StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, 10));
            }
        }
    }

    /// <summary>
    /// Enables at most one collider per call and consumes one entry of hiddenObjectsDictionary. The
    /// objects are therefore unlocked in the collection's enumeration order.
    /// </summary>
    public override void EnableCollider()
    {
        // When the collection is empty the call does nothing, so calls made after the last item
        // has been used change nothing.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // First() gives the entry the collection enumerates first. Its key picks the slot at
            // the item's table number minus one; for example, Raven (6) enables index 5.
            // hiddenObjectsInThisGame must have at least 48 objects in this order, each with a
            // Collider2D, or the chosen line throws.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Ballet Dancer":
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Wreath":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;
                case "White Umbrella":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Giraffe":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Horns":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Raven":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Guitar":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Mushrooms":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Teddy Bear":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pineapple":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Grapes":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Baby Stroller":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Clown":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bunny":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hand Fan":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Mask":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;
                // The label includes a trailing space, as in the table. A key spelled "Goblet"
                // without it matches no case and enables nothing, but the entry is still removed.
                case "Goblet ":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Binoculars":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Angel":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;
                // String cases compare case-sensitively, so only "Knight helmet" with a lowercase
                // h reaches index 19; "Knight Helmet" would fall through without enabling
                // anything.
                case "Knight helmet":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lipstick":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Firelock":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hot Dog":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Key":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Harp":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pine Cones":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Globe":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ship":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cocktail":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sunflowers":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dog":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Shoe":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;
                case "French Fries":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Picnic Basket":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Blue Bottle":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Books":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Harlequin":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Chinese Doll":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Spyglass":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Microscope":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Yellow Rose":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pears":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Watering Can":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pancakes":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Seashell":
                    hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sheep":
                    hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tractor":
                    hiddenObjectsInThisGame[46].GetComponent<Collider2D>().enabled = true;
                    break;
                // Scroll is the final case and uses index 47, the 48th slot. Keys that match no
                // label leave the switch with nothing enabled.
                case "Scroll":
                    hiddenObjectsInThisGame[47].GetComponent<Collider2D>().enabled = true;
                    break;
            };
            // The entry is removed after the switch even when no case matched. First() returns the
            // same entry as before because the collection is unchanged in between, so the next
            // call handles the following item.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
    #endregion
}
