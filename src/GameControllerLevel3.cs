/*
 * Switches on the Collider2D of a single hidden object each call, using a table of 45 names for
 * slots 0 to 44 of the inherited hiddenObjectsInThisGame. The first key of the inherited
 * hiddenObjectsDictionary picks the slot. The key is deleted after the switch, so successive calls
 * move through the dictionary until it runs out. Each case's slot index must agree with the order
 * of the objects in hiddenObjectsInThisGame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// Holds no state of its own; it supplies only this level's version of EnableCollider.
/// </summary>
public class GameControllerLevel3 : GameControllerBaseClass
{
    /// <summary>
    /// At most one key is consumed and at most one collider is enabled per call. Colliders are
    /// never disabled here.
    /// </summary>
    public override void EnableCollider()
    {
        // Prevents First() from throwing InvalidOperationException when no keys remain. An empty
        // dictionary means nothing happens.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // Remove at the end reads the first key again. Since nothing in between modifies the
            // dictionary, it removes the key matched here.
            switch (hiddenObjectsDictionary.First().Key)
            {
                // Slot numbers follow case order, starting at 0 with "Horse". GameControllerLevel2
                // puts "Horse" in slot 10, so tables cannot be shared between levels.
                case "Horse":
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;
                // The capital F is required. GameControllerLevel15 uses "Garden fork", and that
                // spelling does not match here.
                case "Garden Fork":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Heart":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Shovel":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sculpture":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Chair":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;
                // Worked case: "Security Camera", spelled with this exact spacing and case,
                // enables slot 6 and is then removed.
                case "Security Camera":
                    // If the slot's object lacks a Collider2D, this line throws and Remove is
                    // skipped, leaving the key in place.
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Fish":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ribbon":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Clock":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Drum":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Penguin":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Oil Can":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Banjo":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Work Bag":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bucket":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tulip":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bananas":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Coconut":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Book":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hamburger":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Glass":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Peaked Cap":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hand Pump":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Skateboard":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bell Peppers":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bottle":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ship":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Oranges":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Frog":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Paintbrush":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Airplane":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pizza":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hammer":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Meat":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tomato":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;
                // "Ice Cream" means slot 36 in this level and slot 45 in GameControllerLevel2.
                case "Ice Cream":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Boxing Gloves":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cauliflower":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Egg":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Corn":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Clover":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dream Catcher":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;
                case "Fly":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;
                // This is the last case, slot 44. A new object needs a case for slot 45 plus a
                // matching element in the array.
                case "Playing Cards":
                    hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true;
                    break;
            }
            // Runs after any case or none, so a key that matched nothing is still removed with no
            // collider enabled. Example: keys "Horse" and "Fly" enable slots 0 and 43 over two
            // calls.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
}
