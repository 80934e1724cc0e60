/*
 * Enables this scene's hidden objects one per call, driven by the names held in the inherited
 * hiddenObjectsDictionary. Waking runs the base setup. On the first game of the current world-3
 * level, when an object tagged AssetsController exists, it also starts a coroutine that checks a
 * scene asset. EnableCollider turns the front dictionary name into a fixed index into
 * hiddenObjectsInThisGame. It switches on the Collider2D there and then removes that name, so the
 * dictionary shrinks by one on every call until it is empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevel14 : GameControllerBaseClass
{
    /// <summary>
    /// Runs the inherited wake-up before deciding whether to start the asset check.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // The check is limited to the case where world3GameNumberInLevel reports 1 for
        // world3CurrentLevel and a GameObject tagged AssetsController can be found. Otherwise
        // nothing beyond the base call happens here.
        if (GeneralSettings.world3GameNumberInLevel[GeneralSettings.world3CurrentLevel] == 1 && GameObject.FindGameObjectWithTag("AssetsController") != null)
        {
            // The tagged object is looked up again. The enumerator from its AssetsController's
            // CheckAsset, called with false, the SCENE file type and 15, is run by StartCoroutine
            // on this component, so the check spreads over later frames instead of blocking Awake.
            StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, 15));
        }
    }

    /// <summary>
    /// One call enables at most one collider and always removes one name while any remain. For
    /// example, with "Frog" at the front, hiddenObjectsInThisGame[8] becomes clickable and "Frog"
    /// is gone before the next call.
    /// </summary>
    public override void EnableCollider()
    {
        // An empty dictionary makes the call a no-op and keeps First() from throwing.
        if (hiddenObjectsDictionary.Count > 0)
        {

            // This table assigns 42 names to indices 0 through 41. hiddenObjectsInThisGame must
            // list its objects in the same order, each with a Collider2D, because GetComponent
            // returns null when none is attached.
            switch (hiddenObjectsDictionary.First().Key)
            {

                case "Cigar":
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Monkey wrench":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mask":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Horns":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Horse shoe":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mushroom":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Faucet":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Fork":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Frog":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Wine":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Knife":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bird":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Tower of Pisa":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Teapot":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Radio":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Armor Gauntlet":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Medicine":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Sculpture":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Books":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Nautical dividers":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pear":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;

                // Names shared with other levels resolve to this level's own index, so "Key"
                // enables element 21 here.
                case "Key":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Butterfly":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Ribbon":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Corkscrew":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Lion":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Loupe":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Police badge":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bell":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Seashell":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Chamomile":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Military decoration":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Crab":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Military flask":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Rose":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Billiard ball":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Starfish":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Teddy bear":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Compass":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Cupcake":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Grapes":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;

                // Highest index in the table. A front name not listed in any case leaves every
                // collider unchanged.
                case "Chess piece":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;
            }

            // Removal does not depend on a case matching, so an unrecognised name is dropped and
            // the next call moves on to the following entry. Both First() calls see the same
            // unchanged dictionary and return the same key.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
}
