// Stand-in for the game engine's player loop (UnityEngine): scene loading, the messages it sends
// to behaviours, the frame order, game time and coroutines. See DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		public const float FixedStep = 0.02f;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;
		public static bool Loaded { get; private set; }

		/// <summary>Drops the current scene; the objects made after this call form the next one.</summary>
		public static void BeginLoad(string levelName)
		{
			Loaded = false;
			Objects.Clear();
			Behaviours.Clear();
			coroutines.Clear();
			Application.loadedLevelName = levelName;
			Application.requestedLevel = null;
			// Time.time and frameCount go back to zero on each load, unlike Unity, where both keep
			// counting across level loads.
			Time.time = 0f;
			Time.frameCount = 0;
			fixedTime = 0f;
		}

		/// <summary>Sends Awake and OnEnable to the built scene, once all its fields are set.</summary>
		public static void EndLoad()
		{
			Loaded = true;
			foreach (MonoBehaviour behaviour in Behaviours.ToList())
				if (behaviour.gameObject.activeInHierarchy) Enable(behaviour);
		}

		public static void Frame(float deltaTime)
		{
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour behaviour in Behaviours.ToList()) Started(behaviour);
			while (fixedTime + FixedStep <= Time.time + 1e-5f)
			{
				fixedTime += FixedStep;
				Time.deltaTime = FixedStep;
				Broadcast("FixedUpdate");
			}
			// Time.timeScale is never applied, unlike Unity, which scales deltaTime and time by
			// it.
			Time.deltaTime = deltaTime;
			Broadcast("Update");
			foreach (Coroutine coroutine in coroutines.ToList())
				if (coroutines.Contains(coroutine) && coroutine.Due()) Step(coroutine);
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour behaviour in Behaviours.ToList())
			{
				GUI.skin = null;
				// OnGUI is sent once per behaviour per frame, unlike Unity, which calls it for
				// each GUI event, layout and repaint at least.
				if (Started(behaviour)) Send(behaviour, "OnGUI");
			}
			Input.EndFrame();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours.ToList())
				if (Started(behaviour)) Send(behaviour, message);
		}

		/// <summary>Starts a live behaviour that has not started yet; true while it is live.</summary>
		static bool Started(MonoBehaviour behaviour)
		{
			if (behaviour.live && !behaviour.started)
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			return behaviour.live;
		}

		internal static void Enable(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.live && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.live = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour behaviour)
		{
			if (!behaviour.live) return;
			behaviour.live = false;
			Send(behaviour, "OnDisable");
		}

		/// <summary>Sends the messages for a subtree whose objects became active or inactive.</summary>
		internal static void HierarchyChanged(GameObject root, bool active)
		{
			foreach (Component component in root.components.ToList())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour == null) continue;
				if (active) Enable(behaviour);
				else
				{
					Disable(behaviour);
					coroutines.RemoveAll(c => c.owner == behaviour);
				}
			}
			foreach (Transform child in root.transform)
				if (child.gameObject.activeSelf) HierarchyChanged(child.gameObject, active);
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, message), out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, message)] = method;
			}
			if (method == null) return;
			try
			{
				// The return value is dropped, so an IEnumerator Start does not run as a coroutine
				// as it does in Unity, and an exception is rethrown instead of logged with the
				// loop going on.
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
			coroutine.resumeFrame = wait == null ? Time.frameCount + 1 : 0;
		}

		public static Type FindType(string name)
		{
			return typeof(Runtime).Assembly.GetTypes().First(t => t.Name == name);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;

		internal bool Due() { return resumeFrame > 0 ? Time.frameCount >= resumeFrame : Time.time >= resumeAt - 1e-4f; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time;
		public static int frameCount;
		public static float deltaTime;
		public static float timeScale = 1f;
	}
}
