/*
 * Starts an asset check for the scene file identified by BackgroundLevel_11 when this controller
 * wakes, and during play turns on hidden-object colliders one pending name at a time. Awake lets
 * the base class run first, then reads the world 3 settings to decide whether to ask the tagged
 * AssetsController for the check. EnableCollider takes the first key of the shared
 * hiddenObjectsDictionary and maps it through a 50-name switch to a slot in
 * hiddenObjectsInThisGame. It enables that object's Collider2D and then removes the key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Uses the same enable-then-remove scheme as GameControllerLevel1 but with its own table. "Chair"
/// is slot 1 here, while GameControllerLevel1 maps it to slot 3, so entries cannot be copied
/// between levels.
/// </summary>
public class GameControllerLevel10 : GameControllerBaseClass
{
    /// <summary>
    /// base.Awake() is called first, so whatever the base class prepares in Awake is already done
    /// before the asset check below starts.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // The check fires only when the game number stored for world 3's current level equals 1,
        // and world3CurrentLevel must be a valid index into world3GameNumberInLevel or this line
        // throws. The && short-circuits, so the tag search runs only when that number is 1. The
        // null test lets the scene wake normally when no object tagged "AssetsController" exists.
        if (GeneralSettings.world3GameNumberInLevel[GeneralSettings.world3CurrentLevel] == 1 && GameObject.FindGameObjectWithTag("AssetsController") != null)
        {
            // The object is found by tag again here, and it must carry an AssetsController or
            // GetComponent returns null and the call fails. The coroutine runs on this component,
            // so Unity stops it if this object is disabled or destroyed before it finishes.
            StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, Enums.Params.BackgroundLevel_11));
        }
    }

    /// <summary>
    /// Each call consumes at most one pending name. For example, if the keys enumerate as "Lion"
    /// then "Frog", the first call enables slot 9 and removes "Lion", and the second enables slot
    /// 30 and removes "Frog".
    /// </summary>
    public override void EnableCollider()
    {
        // This guard keeps First() from throwing InvalidOperationException once every entry has
        // been consumed, which turns extra calls into no-ops.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // The name handled next is whatever the dictionary enumerates first, so the order
            // depends on how keys were inserted and removed.
            var firstAdded = hiddenObjectsDictionary.First().Key;

            switch (firstAdded)
            {
                // Labels are compared exactly and case-sensitively, and "Broccoli" always selects
                // element 0 of hiddenObjectsInThisGame.
                case "Broccoli":
                    // A missing Collider2D on the slotted object makes GetComponent return null,
                    // so this assignment throws and the Remove at the end does not run.
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Chair":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Car":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Movie Projector":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Umbrella":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Motorbike":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bucket":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Saxophone":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Peaked Cap":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Lion":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Ship":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Shovel":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Vase":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Letter M":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bananas":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Tulips":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;

                // The key must be spelled exactly "Chilly Pepper" to reach slot 16. Any other
                // spelling falls through without enabling anything.
                case "Chilly Pepper":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Wrench":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Oranges":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Watermelon":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Clock":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Lizard":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bear":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Axe":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Radio":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Arrow":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Funnel":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Sword":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Apple":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pine Cone":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Frog":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mushrooms":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Violin":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Tennis Ball":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Fawn":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bracelet":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Beetle":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Fish":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Butterfly":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pizza":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Spade":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Seashell":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Carrots":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Ice Cream":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;

                // Unlike most labels in this table, the second word here is lowercase. Because
                // matching is case-sensitive, "Knight Helmet" would not reach slot 44.
                case "Knight helmet":
                    hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Starfish":
                    hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Book":
                    hiddenObjectsInThisGame[46].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Camera":
                    hiddenObjectsInThisGame[47].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Tape Measure":
                    hiddenObjectsInThisGame[48].GetComponent<Collider2D>().enabled = true;
                    break;

                // This is the highest slot read, so hiddenObjectsInThisGame needs at least 50
                // elements for every name to resolve.
                case "Coconut":
                    hiddenObjectsInThisGame[49].GetComponent<Collider2D>().enabled = true;
                    break;
            }
            // The entry is removed even when no label matched, so unknown names are discarded
            // rather than retried. Reading First() again on the unchanged dictionary removes the
            // same key that was switched on.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
}
