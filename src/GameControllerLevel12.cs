/*
 * Makes this scene's hidden objects clickable one at a time. On wake it runs the base setup and,
 * for the first game of the current world-3 level, starts a scene asset check through the
 * AssetsController. Each EnableCollider call takes the first entry of the inherited
 * hiddenObjectsDictionary and maps its name to a fixed slot in the inherited
 * hiddenObjectsInThisGame. It switches on that object's Collider2D and then deletes the entry, so
 * repeated calls work through the dictionary until it is empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevel12 : GameControllerBaseClass
{
    /// <summary>
    /// Calls the inherited Awake before the asset check, so the base class's wake-up work runs
    /// before this level's.
    /// </summary>
    protected override void Awake() {
        base.Awake();        
        
        // The check starts only when world3GameNumberInLevel holds 1 for world3CurrentLevel and a
        // GameObject tagged AssetsController exists. In any other case Awake does nothing beyond
        // the base call. The tag lookup runs twice, once for the test and once to fetch the
        // object.
        if (GeneralSettings.world3GameNumberInLevel[GeneralSettings.world3CurrentLevel] == 1 && GameObject.FindGameObjectWithTag("AssetsController") != null) {
            // StartCoroutine runs the enumerator that CheckAsset returns on this component across
            // frames, so Awake does not wait for it. The arguments passed are false, the SCENE
            // file type and 13.
            StartCoroutine(GameObject.FindGameObjectWithTag("AssetsController").GetComponent<AssetsController>().CheckAsset(false, Enums.TypeOfFilesForDownload.SCENE, 13));
        }
    }

	/// <summary>
	/// Unlocks at most one hidden object per call. For example, if the first key is "Lantern", the
	/// collider on hiddenObjectsInThisGame[2] is enabled and "Lantern" is removed, so the next call
	/// acts on whichever key then comes first.
	/// </summary>
	public override void EnableCollider () {
	// With an empty dictionary the method does nothing, and this guard also keeps First() from
	// throwing.
	if (hiddenObjectsDictionary.Count > 0) {
			
			// Each case ties a name to a fixed index from 0 to 42. The order of
			// hiddenObjectsInThisGame must therefore match this table, and each element at these
			// indices needs a Collider2D, because GetComponent returns null otherwise. A key that
			// matches no case enables nothing.
			switch (hiddenObjectsDictionary.First().Key) {
					
					case "Baby stroller":
					    hiddenObjectsInThisGame[0].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Wheel":
					    hiddenObjectsInThisGame[1].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Lantern":
					    hiddenObjectsInThisGame[2].GetComponent<Collider2D>().enabled = true;
						break;	
						
					case "Pipe":
					    hiddenObjectsInThisGame[3].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Vase of flowers":
					    hiddenObjectsInThisGame[4].GetComponent<Collider2D>().enabled = true;
						break;					
						
					case "Pumpkin":
					    hiddenObjectsInThisGame[5].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Biological hazard":
					    hiddenObjectsInThisGame[6].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Mushroom":
					    hiddenObjectsInThisGame[7].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Star":
					    hiddenObjectsInThisGame[8].GetComponent<Collider2D>().enabled = true;
						break;
						
					case "Mask":
					    hiddenObjectsInThisGame[9].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Cannon":
					    hiddenObjectsInThisGame[10].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Garden fork":
					    hiddenObjectsInThisGame[11].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Lemon":
					    hiddenObjectsInThisGame[12].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Ribbon":
					    hiddenObjectsInThisGame[13].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Zeus":
					    hiddenObjectsInThisGame[14].GetComponent<Collider2D>().enabled = true;
						break;
						
					case "Angel":
					    hiddenObjectsInThisGame[15].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Basket":
					    hiddenObjectsInThisGame[16].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Paintbrush":
					    hiddenObjectsInThisGame[17].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Tower of Pisa":
					    hiddenObjectsInThisGame[18].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Sun":
					    hiddenObjectsInThisGame[19].GetComponent<Collider2D>().enabled = true;
						break;
						
					case "Rope":
					    hiddenObjectsInThisGame[20].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Sword":
					    hiddenObjectsInThisGame[21].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Jester":
					    hiddenObjectsInThisGame[22].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Beer keg":
					    hiddenObjectsInThisGame[23].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Poison":
					    hiddenObjectsInThisGame[24].GetComponent<Collider2D>().enabled = true;
						break;
						
					case "Hamburger":
					    hiddenObjectsInThisGame[25].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Buddha":
					    hiddenObjectsInThisGame[26].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Gnome":
					    hiddenObjectsInThisGame[27].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Bottle":
					    hiddenObjectsInThisGame[28].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Bell":
					    hiddenObjectsInThisGame[29].GetComponent<Collider2D>().enabled = true;
						break;	
						
					case "Umbrella":
					    hiddenObjectsInThisGame[30].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Backpack":
					    hiddenObjectsInThisGame[31].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Croissant":
					    hiddenObjectsInThisGame[32].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Salad":
					    hiddenObjectsInThisGame[33].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Bunny":
					    hiddenObjectsInThisGame[34].GetComponent<Collider2D>().enabled = true;
						break;	
						
					case "Coffee":
					    hiddenObjectsInThisGame[35].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Bone":
					    hiddenObjectsInThisGame[36].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Key":
					    hiddenObjectsInThisGame[37].GetComponent<Collider2D>().enabled = true;
						break;	
					
					case "Nest":
					    hiddenObjectsInThisGame[38].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Baseball ball":
					    hiddenObjectsInThisGame[39].GetComponent<Collider2D>().enabled = true;
						break;	
						
					case "Binoculars":
					    hiddenObjectsInThisGame[40].GetComponent<Collider2D>().enabled = true;
						break;						
					
					case "Grapes":
					    hiddenObjectsInThisGame[41].GetComponent<Collider2D>().enabled = true;
						break;
					
					case "Butterfly":
					    hiddenObjectsInThisGame[42].GetComponent<Collider2D>().enabled = true;
						break;						
			}

			// The removal runs whether or not a case matched, so an unknown name is dropped
			// without effect. Nothing changes the dictionary between the switch and this line, so
			// First() yields the same key here.
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}
}
