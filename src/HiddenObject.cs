using UnityEngine;

/// <summary>
/// On each hidden object: its key, which names it in the level's tables, and the word the list shows.
/// </summary>
public class HiddenObject : MonoBehaviour
{
	public string hiddenObjectName;
	public string translatedWord;
}
