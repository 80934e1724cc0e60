using UnityEngine;

/// <summary>
/// A pool of markers, the pooler's children, shown where the game puts them.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
	/// <summary>An inactive marker of the pool, or null when all are showing.</summary>
	public GameObject GetPooledObject()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if (!transform.GetChild(i).gameObject.activeSelf) return transform.GetChild(i).gameObject;
		}
		return null;
	}
}
