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
		float fill = 1;

		/// <summary>Kept between 0 and 1.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = System.Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
