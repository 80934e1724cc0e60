using UnityEngine;

/// <summary>
/// Shows one of the level's menus at a time.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public GameObject[] disabledObjects;

	public void DisableObject(GameObject menu)
	{
		menu.SetActive(false);
	}

	public void ShowMenu(GameObject menu)
	{
		foreach (GameObject other in disabledObjects)
		{
			if (other != menu) DisableObject(other);
		}
		menu.SetActive(true);
	}
}
