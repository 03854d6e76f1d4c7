// Stand-in for Unity: the part of the engine that runs the scripts. It loads the scenes that the
// start registers, sends the messages Unity sends (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy) by name, runs frames, delivers keys and applies Destroy and LoadLevel at the end of
// the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of game time in one frame at Time.timeScale 1.</summary>
		public const float FrameStep = 0.02f;

		internal class Timer { public MonoBehaviour owner; public string method; public Action action; public float left; }

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static string pendingLevel;
		internal static bool building;

		public static bool QuitRequested { get; set; }
		/// <summary>Exceptions thrown by scripts; Unity logs them and goes on, and so does this.</summary>
		public static int Errors { get; private set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Replaces the scene at once with the one registered under that name.</summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in All().ToList()) { go.destroyed = true; }
			foreach (Transform root in roots.ToList()) Refresh(root.gameObject);
			roots.Clear();
			destroyQueue.Clear();
			invokes.RemoveAll(t => t.owner != null);
			Debug.Log("Loading scene " + name);
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (Transform root in roots.ToList()) Refresh(root.gameObject);
			StartPending();
		}

		/// <summary>Delivers a key press; Input.GetKeyDown sees it during the next frame.</summary>
		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		public static void Run(float seconds)
		{
			for (int i = 0; i < (int)Math.Round(seconds / FrameStep) && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			keysDown.UnionWith(keysNext);
			keysNext.Clear();
			Time.deltaTime = FrameStep * Time.timeScale;
			StartPending();
			foreach (MonoBehaviour b in Behaviours().ToList())
				if (b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Component c in All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
				c.Tick(Time.deltaTime);
			foreach (Timer t in invokes.ToList())
			{
				t.left -= Time.deltaTime;
				if (t.left > 0) continue;
				invokes.Remove(t);
				if (t.owner == null) Safely(t.action);
				else if (!t.owner.destroyed) Call(t.owner, t.method);
			}
			foreach (GameObject go in destroyQueue.ToList())
			{
				if (go.destroyed) continue;
				go.transform.SetParent(null);
				roots.Remove(go.transform);
				foreach (GameObject g in Tree(go)) g.destroyed = true;
				Refresh(go);
			}
			destroyQueue.Clear();
			keysDown.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>Sends Start to the active scripts that have not had it yet.</summary>
		static void StartPending()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh)
					if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
		}

		/// <summary>Runs an action after some seconds of game time, outside any scene.</summary>
		internal static void After(float seconds, Action action) { invokes.Add(new Timer { action = action, left = seconds }); }

		/// <summary>Sends Awake (once), OnEnable, OnDisable and OnDestroy to the scripts of a tree as its objects turn active or not, or are destroyed.</summary>
		internal static void Refresh(GameObject top)
		{
			if (building) return;
			foreach (MonoBehaviour b in Tree(top).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				bool on = b.gameObject.activeInHierarchy;
				if (on && !b.isEnabled)
				{
					b.isEnabled = true;
					if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
					Call(b, "OnEnable");
				}
				else if (!on && b.isEnabled)
				{
					b.isEnabled = false;
					Call(b, "OnDisable");
					if (b.gameObject.destroyed) Call(b, "OnDestroy");
				}
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject top)
		{
			yield return top;
			foreach (Transform child in top.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		/// <summary>Every object of the scene, roots in order, each followed by its children.</summary>
		public static IEnumerable<GameObject> All() { return roots.ToList().SelectMany(r => Tree(r.gameObject)); }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) Safely(() => m.Invoke(b, null));
		}

		/// <summary>Runs script code as Unity does: an exception is logged and the frame goes on.</summary>
		public static void Safely(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors++;
				Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}
	}
}
