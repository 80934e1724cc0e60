/*
 * Prepares one scene's hidden objects: when woken it may start an asset check, and later it turns
 * their colliders on one per call. Awake runs the inherited setup. If the world-2 game number
 * stored for the current level is 1, it starts the CheckAsset coroutine of the object tagged
 * AssetsController, with 7 as the last argument. EnableCollider takes the first entry of the
 * inherited hiddenObjectsDictionary and looks its key up in a fixed table of 48 names to pick a
 * position in hiddenObjectsInThisGame. It enables that object's Collider2D and removes the entry,
 * so successive calls drain the dictionary.
 */
using Enums;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevel6 : GameControllerBaseClass
{
	protected override void Awake()
	{
		// The inherited Awake has to be called explicitly here, because this override replaces it
		// and would otherwise skip it entirely.
		base.Awake();

		// This lookup throws if world2CurrentLevel is outside world2GameNumberInLevel. Any stored
		// value other than 1 means no asset check on this wake.
		if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel] == 1)
		{
			// The null test keeps a scene without an AssetsController-tagged object from failing
			// here. The tag search is then run a second time for the call.
			if (GameObject.FindGameObjectWithTag("AssetsController") != null)
			{
				// StartCoroutine is called on this controller, so the coroutine stops if this
				// controller's GameObject is deactivated or destroyed.
				this.StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, TypeOfFilesForDownload.SCENE, 7));
			}
		}
	}

	/// <summary>
	/// Does nothing on an empty dictionary; otherwise it enables at most one collider and removes
	/// exactly one entry.
	/// </summary>
	public override void EnableCollider()
	{
		if (base.hiddenObjectsDictionary.Count > 0)
		{
			// Re-read on each call. Which entry comes first is decided by the dictionary's
			// enumeration order, not by the order of the cases below.
			var firstItem = this.hiddenObjectsDictionary.First();
			// The key is matched exactly and case-sensitively, and the value is not used. For
			// example, if "Pineapple" comes first, hiddenObjectsInThisGame[2] gets its collider
			// enabled and "Pineapple" is then removed. An unlisted key enables nothing.
			switch (firstItem.Key)
			{
				// Each object reached here must carry a Collider2D, or GetComponent returns null
				// and the assignment throws. The array must also reach index 47.
				case "Cannon": this.hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true; break;
				case "Chess Set": this.hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true; break;
				case "Pineapple": this.hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true; break;
				case "Baby Stroller": this.hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true; break;
				case "Hamburger": this.hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true; break;
				case "White Umbrella": this.hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true; break;
				case "Mushrooms": this.hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true; break;
				case "Books": this.hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true; break;
				case "Chest Jewelry Box": this.hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true; break;
				case "Grapes": this.hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true; break;
				case "Tulip": this.hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true; break;
				case "Keys": this.hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true; break;
				case "Present": this.hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true; break;
				case "Croissant": this.hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true; break;
				case "Moth": this.hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true; break;
				case "Strawberries": this.hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true; break;
				case "Nest": this.hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true; break;
				case "Horse": this.hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true; break;
				case "Lion": this.hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true; break;
				case "Cat": this.hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true; break;
				case "Seashell": this.hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true; break;
				case "Ducks": this.hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true; break;
				case "Spyglass": this.hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true; break;
				case "Daisies": this.hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true; break;
				case "Axe": this.hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true; break;
				case "Red Roses": this.hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true; break;
				case "Balloon": this.hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true; break;
				case "Broom": this.hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true; break;
				case "Swan": this.hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true; break;
				case "Coins": this.hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true; break;
				case "Accordion": this.hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true; break;
				case "Globe": this.hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true; break;
				case "Teddy Bear": this.hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true; break;
				case "Roller Skates": this.hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true; break;
				case "Clown": this.hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true; break;
				case "Perfume": this.hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true; break;
				case "Angel": this.hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true; break;
				case "Train": this.hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true; break;
				case "Bell": this.hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true; break;
				case "Crown": this.hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true; break;
				case "Ballet Shoes": this.hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true; break;
				case "Watering Can": this.hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true; break;
				case "Hand Fan": this.hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true; break;
				case "Pitcher": this.hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true; break;
				case "Orange": this.hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true; break;
				case "Rabbit": this.hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true; break;
				case "Firelock": this.hiddenObjectsInThisGame[46].GetComponent<Collider2D>().enabled = true; break;
				case "Raven": this.hiddenObjectsInThisGame[47].GetComponent<Collider2D>().enabled = true; break;
			}

			// Removing the key after the switch, matched or not, is what lets repeated calls
			// advance. Without it the same first entry would come back on every call.
			this.hiddenObjectsDictionary.Remove(firstItem.Key);
		}
	}
}
