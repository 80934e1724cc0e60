// A plain stand-in of the Unity engine, written for this game's scripts: not Unity. Scripts' life
// (Awake, Start, Update), Invoke and coroutines, and Engine, the driver that does the host's part:
// it starts a scene made in code, advances frames and sets a frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.now + time });
		}

		/// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in Engine.coroutines.Where(c => c.owner == this).ToList())
				coroutine.Stop();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		double resumeAt;
		bool stopped;

		internal bool Ready { get { return Engine.now >= resumeAt - 1e-6; } }

		internal void Stop()
		{
			stopped = true;
			Engine.coroutines.Remove(this);
		}

		internal void Step()
		{
			if (!routine.MoveNext() || stopped)
			{
				Stop();
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Engine.now + (wait != null ? wait.seconds : 0);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Engine
	{
		internal struct Pending
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double now;
		static bool loading;

		/// <summary>
		/// Clears the last scene, as a new launch would, and begins building a new one: no Awake runs
		/// until StartScene. PlayerPrefs are read again from their file.
		/// </summary>
		public static void NewScene()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			now = 0;
			Time.deltaTime = 0;
			Input.Clear();
			PlayerPrefs.Reload();
			loading = true;
		}

		/// <summary>Wakes every script on an active object, in the order they were made.</summary>
		public static void StartScene()
		{
			loading = false;
			foreach (GameObject gameObject in objects.Where(o => o.activeInHierarchy).ToList())
				foreach (Component component in gameObject.components.ToList())
					Wake(component);
		}

		/// <summary>One frame: Start for new scripts, Update, due Invokes and coroutines, then animators.</summary>
		public static void Frame(float deltaTime)
		{
			now += deltaTime;
			Time.deltaTime = deltaTime;

			List<MonoBehaviour> toStart;
			while ((toStart = Behaviours().Where(b => b.awoken && !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour behaviour in toStart)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}

			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started).ToList())
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");

			foreach (Pending pending in invokes.Where(p => p.due <= now + 1e-6).OrderBy(p => p.due).ToList())
			{
				invokes.Remove(pending);
				Call(pending.target, pending.method);
			}

			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutines.Contains(coroutine)) continue;
				if (!coroutine.owner.gameObject.activeInHierarchy) coroutine.Stop();
				else if (coroutine.Ready) coroutine.Step();
			}

			foreach (GameObject gameObject in objects.Where(o => o.activeInHierarchy).ToList())
				foreach (Animator animator in gameObject.components.OfType<Animator>())
					if (animator.enabled) animator.time += deltaTime;

			Input.Clear();
		}

		/// <summary>Frames of the given step until the seconds have passed.</summary>
		public static void Run(float seconds, float step)
		{
			for (double end = now + seconds - 1e-6; now < end; )
				Frame(step);
		}

		/// <summary>Sets the next frame's input: one finger lifted at the screen point.</summary>
		public static void Tap(Vector2 screenPoint)
		{
			Input.touchCount = 1;
			Input.mousePosition = screenPoint;
		}

		/// <summary>Sets the next frame's input: the key released.</summary>
		public static void ReleaseKey(KeyCode key)
		{
			Input.keyUp = key;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToList();
		}

		/// <summary>Wakes the object's components and those below it that are now active.</summary>
		internal static void Activated(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToList())
				Wake(component);
			foreach (Transform child in gameObject.transform.children.ToList())
				if (child.gameObject.activeSelf) Activated(child.gameObject);
		}

		/// <summary>Awake for a script the first time, once the scene has started; an animator starts over.</summary>
		internal static void Wake(Component component)
		{
			if (loading) return;
			Animator animator = component as Animator;
			if (animator != null) animator.time = 0;
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
		}

		/// <summary>Calls a method without parameters by name, private ones too; false when the script has none.</summary>
		internal static bool Call(MonoBehaviour target, string methodName)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method == null) continue;
				try
				{
					method.Invoke(target, null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return true;
			}
			return false;
		}
	}
}
