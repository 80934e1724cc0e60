/*
 * Releases this scene's hidden objects for clicking one by one, in the order that the entries of
 * the inherited hiddenObjectsDictionary are enumerated. Awake first does the base class's setup.
 * Then, when the current world-3 level is on its first game and an AssetsController object is
 * present, Awake starts a coroutine that checks a scene asset. EnableCollider is the per-step
 * routine. It reads the front name and enables the Collider2D at that name's fixed index in
 * hiddenObjectsInThisGame, then removes the name, so each call advances the sequence by exactly
 * one entry.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevel13 : GameControllerBaseClass
{
    /// <summary>
    /// The base Awake runs before any asset work, so whatever the inherited class sets up on wake
    /// is already done when the check begins.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // Both conditions must hold. The level's game counter must equal 1, and
        // FindGameObjectWithTag must find an object tagged AssetsController. Later games of the
        // level, or a scene without that object, skip the check entirely.
        if (GeneralSettings.world3GameNumberInLevel[GeneralSettings.world3CurrentLevel] == 1 && GameObject.FindGameObjectWithTag("AssetsController") != null)
        {
            // Fetches the tagged object again and starts CheckAsset as a coroutine owned by this
            // component, with false, the SCENE file type and 14. Awake returns immediately and the
            // coroutine continues on later frames. GetComponent must find an AssetsController on
            // that object for the call to proceed.
            StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, 14));
        }
    }

    /// <summary>
    /// Each call consumes one dictionary entry and enables at most one collider. Calling it
    /// repeatedly unlocks the objects in dictionary order until none are left.
    /// </summary>
    public override void EnableCollider()
    {
        // Skips all work when no names remain; First() would throw on an empty dictionary.
        if (hiddenObjectsDictionary.Count > 0)
        {

            // Maps the front name to an index from 0 to 43 in hiddenObjectsInThisGame, so that
            // collection must be laid out in this table's order, with a Collider2D on each listed
            // element. For example, a front key of "Snowman" enables the collider on
            // hiddenObjectsInThisGame[3].
            switch (hiddenObjectsDictionary.First().Key)
            {

                case "Swordfish":
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Candle":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;

                // Names that also appear in other level controllers' tables resolve to this
                // level's own index. "Umbrella" is 2 here, but it maps to 30 in
                // GameControllerLevel12.
                case "Umbrella":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Snowman":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Harp":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Military decoration":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Orange flower":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;

                case "White flower":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Lamp":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Sleigh":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Compass":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Grasshopper":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Key":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Christmas bells":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Barbecue fork":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Butterfly":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pears":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mask":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pickaxe":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Flower bouquet":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Chest":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Peace symbol":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Skeleton":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bottle":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Knight armor":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bunny":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Broom":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Buddha":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Sun":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Corkscrew":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Teapot":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Heart":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Handsaw":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Bread":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Horse":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Doll":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Goblet":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Crossbow":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Angel":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Backpack":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Water pot":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Firelock":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Firewood":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;

                // Last entry of the table, giving 44 names in all. A front key outside these names
                // falls through the switch without enabling anything.
                case "Pine cones":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;
            }

            // The entry is removed even when no case matched, so an unknown name is discarded and
            // the next call moves on. The dictionary is not changed between the two First() calls,
            // so both return the same key.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
}
