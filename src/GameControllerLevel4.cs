/*
 * Turns on click detection for the hidden objects of one scene one at a time, driven by a
 * name-keyed dictionary inherited from GameControllerBaseClass. Each call to EnableCollider reads
 * the first entry the dictionary enumerates and maps its key through a fixed table of fifty names
 * to a position in hiddenObjectsInThisGame. It then enables the Collider2D on that object and
 * deletes the entry. Repeated calls therefore drain the dictionary, so activation follows its
 * enumeration order and each name is used at most once. The array must be laid out so that the
 * position given for each name holds the matching object.
 */
using Enums;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevel4 : GameControllerBaseClass
{
	/// <summary>
	/// Enables at most one collider per call and shrinks hiddenObjectsDictionary by one entry. When
	/// the dictionary is already empty it changes nothing, so extra calls after every name is used
	/// have no effect.
	/// </summary>
	public override void EnableCollider()
	{
		if (this.hiddenObjectsDictionary.Count > 0)
		{
			// First() takes whichever entry the dictionary enumerates first. It is evaluated on
			// every call, so once the previous key is removed the next call sees a different first
			// entry.
			var firstItem = hiddenObjectsDictionary.First();
			// Only the key matters; the entry's value is not read here. The cases act as a table
			// from label to array position: a first key of "Faucet" enables the collider of
			// hiddenObjectsInThisGame[1]. A key matching no case enables nothing, yet it is still
			// removed below.
			switch (firstItem.Key)
			{
				// GetComponent returns null when the object has no Collider2D, which makes this
				// assignment throw. Every object reachable through this table needs one, and the
				// array needs an element at each index used, up to 49.
				case "Nest": this.hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true; break;
				case "Faucet": this.hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true; break;
				case "White Roses": this.hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true; break;
				case "Champagne": this.hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true; break;
				case "Figurine": this.hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true; break;
				case "Lobster": this.hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true; break;
				case "Letter K": this.hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true; break;
				case "Wrench": this.hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true; break;
				case "Shovel": this.hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true; break;
				case "Bell": this.hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true; break;
				case "Book": this.hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true; break;
				case "Buddha": this.hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true; break;
				case "Anchor": this.hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true; break;
				case "Clock": this.hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true; break;
				case "Heart": this.hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true; break;
				case "Umbrella": this.hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true; break;
				case "Wooden Doll": this.hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true; break;
				case "Hammer": this.hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true; break;
				case "Saber": this.hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true; break;
				case "Pipe": this.hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true; break;
				case "Wreath": this.hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true; break;
				case "Dart Board": this.hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true; break;
				case "Vase of Flowers": this.hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true; break;
				case "Comb": this.hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true; break;
				case "Key": this.hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true; break;
				case "Angels": this.hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true; break;
				case "French Horn": this.hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true; break;
				case "Mask": this.hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true; break;
				case "Firelock": this.hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true; break;
				case "Spyglass": this.hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true; break;
				case "Drum": this.hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true; break;
				case "Billiard Ball": this.hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true; break;
				case "Car": this.hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true; break;
				case "Backpack": this.hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true; break;
				case "High Voltage Sign": this.hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true; break;
				case "Record": this.hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true; break;
				case "Butterfly": this.hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true; break;
				case "Glass": this.hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true; break;
				case "Lemon": this.hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true; break;
				case "Coins": this.hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true; break;
				case "Bunny": this.hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true; break;
				case "Playing Cards": this.hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true; break;
				case "Sandwich": this.hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true; break;
				case "Rope": this.hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true; break;
				case "Baseball Glove": this.hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true; break;
				case "Cocktail": this.hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true; break;
				case "Bread": this.hiddenObjectsInThisGame[46].GetComponent<Collider2D>().enabled = true; break;
				case "Hand Grenade": this.hiddenObjectsInThisGame[47].GetComponent<Collider2D>().enabled = true; break;
				case "Cigar": this.hiddenObjectsInThisGame[48].GetComponent<Collider2D>().enabled = true; break;
				case "Carnation": this.hiddenObjectsInThisGame[49].GetComponent<Collider2D>().enabled = true; break;
			}

			// Removal happens whichever case matched, so each key is consumed once. Without it
			// every call would keep returning the same first entry and re-enable the same
			// collider.
			this.hiddenObjectsDictionary.Remove(firstItem.Key);
		}
	}
}
