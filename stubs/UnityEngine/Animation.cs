// A plain stand-in of the Unity engine, written for this game's scripts: not Unity. Animators keep
// a state and its normalized time, one clip lasting one second; animations, audio sources and fonts
// play nothing.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash;
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		int state;
		internal float time;

		public static int StringToHash(string name)
		{
			unchecked
			{
				int hash = (int)2166136261;
				foreach (char c in name) hash = (hash ^ c) * 16777619;
				return hash;
			}
		}

		/// <summary>A state already playing goes on; another starts from its beginning.</summary>
		public void Play(int stateNameHash)
		{
			if (state != stateNameHash) Play(stateNameHash, -1, 0f);
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			state = stateNameHash;
			time = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { nameHash = state, normalizedTime = time };
		}
	}

	public class Animation : Behaviour
	{
		public bool Play()
		{
			return true;
		}

		public bool Play(string animation)
		{
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Font : Object { }
}
