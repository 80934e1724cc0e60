// A plain stand-in of the Unity engine, written for this game's scripts: not Unity. The UI parts
// the scripts touch hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Font font;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
