/*
 * Sets up one scene's hidden objects: on wake it may start an asset check, and afterwards it
 * enables their colliders one at a time. Awake runs the inherited setup first. Then, when the
 * entry of GeneralSettings.world2GameNumberInLevel for the current world-2 level equals 1, it asks
 * the object tagged AssetsController to run its CheckAsset coroutine. EnableCollider pops the
 * first entry of the inherited hiddenObjectsDictionary and maps its name through a fixed table of
 * 46 names to a position in hiddenObjectsInThisGame. It then enables that object's Collider2D.
 */
using Enums;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevel5 : GameControllerBaseClass
{
	protected override void Awake()
	{
		// This override replaces the inherited Awake, so the inherited setup runs only because of
		// this explicit call, and it runs before the asset check.
		base.Awake();

		// world2CurrentLevel must be a valid index into world2GameNumberInLevel or this lookup
		// throws. Any stored value other than 1 skips the asset check for this wake.
		if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel] == 1)
		{
			// Without an object tagged AssetsController in the scene the check is skipped instead
			// of failing on a null reference. The tag search is then repeated for the call itself.
			if (GameObject.FindGameObjectWithTag("AssetsController") != null)
			{
				// The coroutine is started on this controller, not on the AssetsController. It
				// therefore stops if this controller's GameObject is deactivated or destroyed.
				this.StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, TypeOfFilesForDownload.SCENE, 6));
			}
		}
	}

	/// <summary>
	/// Each call enables at most one collider and removes one entry; with an empty dictionary
	/// nothing happens. base.hiddenObjectsDictionary and this.hiddenObjectsDictionary below name
	/// the same inherited field.
	/// </summary>
	public override void EnableCollider()
	{
		if (base.hiddenObjectsDictionary.Count > 0)
		{
			var firstItem = this.hiddenObjectsDictionary.First();
			// Only the key is read, and the string switch matches exactly and case-sensitively.
			// For example, a first key of "Owl" enables hiddenObjectsInThisGame[2]. A key that
			// differs in any character from every case enables nothing.
			switch (firstItem.Key)
			{
				// Each target needs a Collider2D, since GetComponent yields null otherwise and the
				// assignment throws. The array also needs an element at every index used, up to
				// 45.
				case "Umbrella": this.hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true; break;
				case "Harp ": this.hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true; break;
				case "Owl": this.hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true; break;
				case "Cherries": this.hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true; break;
				case "Pipe": this.hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true; break;
				case "French Horn": this.hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true; break;
				case "Coffee": this.hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true; break;
				case "Yellow Roses": this.hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true; break;
				case "Microscope": this.hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true; break;
				case "Ballet Shoes": this.hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true; break;
				case "Butterfly": this.hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true; break;
				case "Goblet": this.hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true; break;
				case "Bunny": this.hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true; break;
				case "Ballet Dancer": this.hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true; break;
				case "Ladle": this.hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true; break;
				case "Frog": this.hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true; break;
				case "Cat": this.hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true; break;
				case "Book": this.hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true; break;
				case "Doll": this.hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true; break;
				case "Lipstick": this.hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true; break;
				case "Guitar": this.hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true; break;
				case "Champagne": this.hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true; break;
				case "Cocktail": this.hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true; break;
				case "Jam Jar": this.hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true; break;
				case "Angel": this.hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true; break;
				case "Pigeon": this.hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true; break;
				case "Hat": this.hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true; break;
				case "Wooden Chest": this.hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true; break;
				case "Perfume": this.hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true; break;
				case "Red Rose": this.hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true; break;
				case "Ship": this.hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true; break;
				case "Clown": this.hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true; break;
				case "Binoculars": this.hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true; break;
				case "Present": this.hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true; break;
				case "Pitcher": this.hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true; break;
				case "Christmas Bells": this.hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true; break;
				case "Mask": this.hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true; break;
				case "Shaving Brush": this.hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true; break;
				case "Cupcake": this.hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true; break;
				case "Parrot": this.hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true; break;
				case "Orange": this.hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true; break;
				case "Kitchen Timer": this.hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true; break;
				case "Raspberry": this.hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true; break;
				case "Teddy Bear": this.hiddenObjectsInThisGame[43].GetComponent<Collider2D>().enabled = true; break;
				case "Sewing Machine": this.hiddenObjectsInThisGame[44].GetComponent<Collider2D>().enabled = true; break;
				case "Golden Frame": this.hiddenObjectsInThisGame[45].GetComponent<Collider2D>().enabled = true; break;

			}

			// The entry is removed even when no case matched. This makes the next call move on to
			// a different first entry instead of repeating this one.
			this.hiddenObjectsDictionary.Remove(firstItem.Key);
		}
	}
}
