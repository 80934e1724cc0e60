/*
 * Requests a check of the scene file identified by BackgroundLevel_12 when this controller wakes,
 * and enables hidden-object colliders one pending name per call during play. After base setup,
 * Awake decides from the world 3 game number whether to start the AssetsController coroutine.
 * EnableCollider maps the dictionary's first key through a 44-name switch to a slot in
 * hiddenObjectsInThisGame. It then turns on that object's Collider2D and deletes the key, so the
 * next call handles the following name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// The name-to-slot table here is independent of the other levels: "Grapes" is slot 34 here but
/// slot 0 in GameControllerLevel1.
/// </summary>
public class GameControllerLevel11 : GameControllerBaseClass
{
    /// <summary>
    /// Runs the base class's Awake before the conditional asset check, so base setup is done first.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // world3CurrentLevel is used as an index into world3GameNumberInLevel, and the check
        // starts only when the value there is 1. The tag search is skipped otherwise, and a scene
        // with no "AssetsController" object simply starts no coroutine.
        if (GeneralSettings.world3GameNumberInLevel[GeneralSettings.world3CurrentLevel] == 1 && GameObject.FindGameObjectWithTag("AssetsController") != null)
        {
            // The coroutine is owned by this component, so Unity stops it if this object is
            // disabled or destroyed. The found object must carry an AssetsController, or
            // GetComponent yields null and the call fails.
            StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, Enums.Params.BackgroundLevel_12));
        }
    }

    /// <summary>
    /// Consumes one pending name per call. For example, with keys enumerating as "Key" then "Pear",
    /// the first call enables slot 13 and removes "Key", and the next enables slot 32 and removes
    /// "Pear".
    /// </summary>
    public override void EnableCollider()
    {
        // An empty dictionary would make First() throw, so calls after the last entry do nothing.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // Order follows the dictionary's enumeration, not alphabetical order or slot number.
            var firstAdded = hiddenObjectsDictionary.First().Key;
            switch (firstAdded)
            {
                // "Feather" selects element 0, and every label here must match the key exactly,
                // including case.
                case "Feather":
                    // If the slotted object lacks a Collider2D, GetComponent returns null and this
                    // throws, which skips the removal and leaves the key in place.
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Ship":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mask":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;

                // Several labels here use a lowercase second word, as in "White calla". Because
                // matching is case-sensitive, a key written "White Calla" reaches no case.
                case "White calla":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Tricycle":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Baby stroller":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Globe":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Kangaroo":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Watering can":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Santa hat":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Chest":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Football":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Figurine":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Key":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mushrooms":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Vase of flowers":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bowling pin":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Santa Claus":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Fan":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Horse":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Goblet":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Scroll":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Teddy bear":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Cupcake":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Butterfly":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pineapple":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Hedgehog":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Doll":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Vanilla flower":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Twine":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Dreamcatcher":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Amphora":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pear":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Airplane":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Grapes":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Crab":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Monkey wrench":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pigeon":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Soft pretzel":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Angel":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Sleigh":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Lantern":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Cake":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;

                // This is the highest slot read, so hiddenObjectsInThisGame needs at least 44
                // elements for every name to resolve.
                case "Strawberries":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;
            }
            // Removal happens whether or not a case matched, so unmatched names are dropped
            // silently. First() on the unchanged dictionary yields the same key as firstAdded.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
}
