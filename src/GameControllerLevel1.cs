/*
 * Turns on the 2D colliders of this scene's hidden objects one at a time, in the order the
 * inherited hiddenObjectsDictionary enumerates its keys. Each EnableCollider call reads the first
 * key and maps that name through a fixed switch to a slot in the inherited
 * hiddenObjectsInThisGame. It then enables the Collider2D on the object in that slot and removes
 * the key. The slot order of hiddenObjectsInThisGame must line up with the indexes below, or a
 * name will enable the wrong object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Adds no state of its own and only supplies the name-to-slot table: 45 names mapped to slots 0
/// through 44.
/// </summary>
public class GameControllerLevel1 : GameControllerBaseClass
{
    /// <summary>
    /// Consumes one pending entry per call while any remain, so repeated calls walk through the
    /// dictionary until it is empty, and later calls do nothing. For example, if the keys enumerate
    /// as "Cat" then "Axe", the first call enables slot 1 and removes "Cat", and the second enables
    /// slot 6 and removes "Axe".
    /// </summary>
    public override void EnableCollider()
    {
        // Without this guard, a call made after the last entry was consumed would throw, because
        // First() throws InvalidOperationException on an empty sequence.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // First() follows the dictionary's own enumeration order, not a sort, so which name
            // comes next depends on how keys were added and removed.
            var firstAdded = hiddenObjectsDictionary.First().Key;

            // String switch labels compare exactly and case-sensitively, so a key must match a
            // label character for character, spaces included.
            switch (firstAdded)
            {
                // Slots are fixed positions, so "Grapes" always means element 0, and reordering
                // hiddenObjectsInThisGame without editing these indexes shifts every match.
                case "Grapes":
                    // If the object in the slot has no Collider2D, GetComponent returns null and
                    // this assignment throws. The Remove below is then skipped, and the key stays
                    // at the front.
                    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Cat":
                    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Airplane":
                    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Chair":
                    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Ship":
                    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Tank":
                    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Axe":
                    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Clock":
                    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Buddha":
                    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Teapot":
                    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
                    break;

                // Multi-word names keep their inner space, so only the exact key "Dart Board"
                // reaches slot 10.
                case "Dart Board":
                    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Accordion":
                    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Hamburger":
                    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Umbrella":
                    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Security Camera":
                    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Dog":
                    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Violin":
                    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Photo Camera":
                    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
                    break;

                case "TV":
                    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Medicine":
                    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Hat":
                    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Work Glove":
                    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Banana Peel":
                    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Crown":
                    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Ribbon":
                    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Shoe":
                    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Compass":
                    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pomegranate":
                    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Totem":
                    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Corn":
                    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Coconut":
                    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Pizza":
                    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Clef":
                    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Apricots":
                    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Chess Piece":
                    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Book":
                    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Paintbrush":
                    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Mushroom":
                    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Daisy":
                    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Snail":
                    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Fountain Pen":
                    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Rose":
                    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Knife":
                    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
                    break;

                case "Angel":
                    hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true;
                    break;

                // This is the highest slot read, so hiddenObjectsInThisGame needs at least 45
                // elements for every name to resolve without an index error.
                case "Vase":
                    hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true;
                    break;
            }
            // Removal runs whether or not a case matched, so a key with no label is dropped
            // without enabling anything. First() is read again on the dictionary, which has not
            // changed since firstAdded was taken, so the same key is removed.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
}
