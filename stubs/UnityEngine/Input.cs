// A plain stand-in of the Unity engine, written for this game's scripts: not Unity. The input of
// one frame, set by Engine.Tap and Engine.ReleaseKey.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static KeyCode keyUp;

		public static int touchCount { get; internal set; }

		/// <summary>Stays where the last tap was.</summary>
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>A tap is a finger lifted at once.</summary>
		public static Touch GetTouch(int index)
		{
			return new Touch { phase = TouchPhase.Ended, position = mousePosition };
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keyUp == key;
		}

		internal static void Clear()
		{
			touchCount = 0;
			keyUp = KeyCode.None;
		}
	}
}
