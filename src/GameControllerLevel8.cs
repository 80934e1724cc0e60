/*
 * Runs the per-level setup and collider unlocking for one game level built on
 * GameControllerBaseClass. Awake runs the base setup and, when the settings mark this as game 1 of
 * the current world-2 level, starts an asset check coroutine on the AssetsController found by tag.
 * EnableCollider is called repeatedly. Each call reads the first entry of the inherited
 * hiddenObjectsDictionary, enables the Collider2D of the object at the matching slot of
 * hiddenObjectsInThisGame, and removes that entry. The static table numbers the 48 item names from
 * 1 in the same order as the switch, whose array slots start at 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevel8 : GameControllerBaseClass
{
    #region Fields
    /// <summary>
    /// Holds the level's item names with 1-based numbers; each number is one above the array index
    /// EnableCollider uses for that name, so Butterfly (10) maps to index 9. Names must match the
    /// switch labels exactly, including the trailing space in "Palette ". The table is static, so
    /// all instances share it.
    /// </summary>
    static Dictionary<string, int> itemsInLevelDictionary = new Dictionary<string, int>() {
        { "Hookah", 1 },    //H
        { "Alligator", 2 },    //A
        { "Telephone", 3 },    //T
        { "Bricks", 4 },    //B
        { "Radio", 5 },    //R
        { "Duck", 6 },    //D
        { "Knight Armor", 7 },  //KA
        { "Mask", 8 },    //M
        { "Book", 9 },    //B
        { "Butterfly", 10 },    //B
        { "Bullets", 11 },  //B
        { "Seashell", 12 },  //S
        { "Chess Piece", 13 },  //C
        { "White Rose", 14 }, //WR
        { "Teddy Bears", 15 },    //TB
        { "Wreath", 16 },   //W
        { "Angel", 17 },    //A
        { "Champagne", 18 },  //C
        { "Umbrella", 19 }, //U
        { "Gramophone", 20 }, //G
        { "Daisies", 21 }, //   D
        { "Cherries", 22 }, //  C
        { "Palette ", 23 }, //P
        { "Parrot", 24 }, //  P
        { "Owl", 25 }, //    O
        { "Heart Box", 26 }, //  HB
        { "Matches", 27 }, //    M
        { "Christmas Ornament", 28 }, //C
        { "Hat", 29 }, //    H
        { "Pipe", 30 }, //   P
        { "Pencil", 31 }, //    P
        { "Rat", 32 }, //   R
        { "Bee", 33 }, //  B
        { "Thread", 34 }, // T
        { "Ship", 35 }, //  S
        { "Frog", 36 }, //  F
        { "Key", 37 }, //   K
        { "Bird Cage", 38 }, // BC
        { "Firelock", 39 }, //   F
        { "Saddle", 40 }, //    S
        { "Shoes", 41 }, //   S
        { "Pitcher", 42 }, //    P
        { "Chocolate", 43 }, //  C
        { "Cat", 44 }, // C
        { "Hummingbird", 45 }, //H
        { "Cigar", 46 }, //C
        { "Knife", 47 }, //K
        { "Crown", 48 } //   C

    };
    #endregion

    #region Methods
    /// <summary>
    /// Unity calls this once when the component loads. It adds the level's asset check after the
    /// base class's own Awake.
    /// </summary>
    protected override void Awake()
    {
        // Called before anything else so the base class setup is in place. Omitting it would skip
        // that setup for this level.
        base.Awake();

        // The asset check is started only when the world2GameNumberInLevel entry at
        // world2CurrentLevel is exactly 1. For any other value, Awake ends after the base call.
        // The lookup needs world2CurrentLevel to be a valid position or key.
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel] == 1)
        {
            // If the scene has no object tagged AssetsController, the check is skipped instead of
            // failing. The lookup is done again on the next line.
            if (GameObject.FindGameObjectWithTag("AssetsController") != null)
            {
                // StartCoroutine ties the check to this component, so Unity halts it if this
                // object is disabled or destroyed. The tagged object must have an AssetsController
                // attached, or GetComponent returns null and the call throws. This level passes
                // false, SCENE and 9.
                StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, 9));
            }
        }
    }

    /// <summary>
    /// Enables at most one collider per call and uses up one entry of hiddenObjectsDictionary. The
    /// number of calls that can enable anything is bounded by the collection's starting Count.
    /// </summary>
    public override void EnableCollider()
    {
        // An empty collection makes the call do nothing, so calls made after every item is used
        // have no effect.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // First() picks the entry the collection enumerates first. Its key selects the slot
            // equal to the item's table number minus one; for example, Duck (6) enables index 5.
            // hiddenObjectsInThisGame needs at least 48 objects in this order, each with a
            // Collider2D, or the selected line throws.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Hookah":
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Alligator":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Telephone":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bricks":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Radio":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Duck":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Knight Armor":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Mask":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Book":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Butterfly":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bullets":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Seashell":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Chess Piece":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;
                case "White Rose":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Teddy Bears":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Wreath":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Angel":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Champagne":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Umbrella":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Gramophone":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Daisies":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cherries":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;
                // This label keeps the trailing space of the table entry. A
                // hiddenObjectsDictionary key of "Palette" without the space matches no case, so
                // index 22 is not enabled for it, although the entry is still removed.
                case "Palette ":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Parrot":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Owl":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Heart Box":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Matches":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Christmas Ornament":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hat":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pipe":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pencil":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Rat":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bee":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Thread":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ship":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Frog":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Key":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bird Cage":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Firelock":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Saddle":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Shoes":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pitcher":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Chocolate":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cat":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hummingbird":
                    hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cigar":
                    hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Knife":
                    hiddenObjectsInThisGame[46].GetComponent<Collider2D>().enabled = true;
                    break;
                // Crown is the last case and uses index 47. A key that matches none of these cases
                // falls through without enabling anything.
                case "Crown":
                    hiddenObjectsInThisGame[47].GetComponent<Collider2D>().enabled = true;
                    break;
            };
            // Removal runs after the switch whether or not a case matched. First() returns the
            // same entry the switch used because the collection has not changed in between, so the
            // next call moves on to the following item.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
    #endregion
}
