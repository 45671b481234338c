// Stand-in for the Unity engine: the frame loop, scenes, messages, timers, destruction and trigger physics.
// The example drives it: it registers and loads scenes, marks prefabs, runs frames and sets the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Scene builders by name, for Application.LoadLevel.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Every scene object, children too, in the order they came.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static string pendingScene;
		internal static List<Object> pending = new List<Object>();
		internal static List<Timer> timers = new List<Timer>();
		static bool building;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal class Timer
		{
			public float due;
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public Object target;
		}

		/// <summary>A fresh world: no objects, no saved prefs, time 0.</summary>
		public static void Reset()
		{
			objects.Clear(); pending.Clear(); timers.Clear(); touching.Clear();
			PlayerPrefs.prefs.Clear();
			Input.keys.Clear(); Input.touch = false; Input.EndFrame();
			Time.time = 0; quit = false; pendingScene = null;
		}

		/// <summary>Keeps an object and its children out of the scene: not found, not updated, no physics.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject child in go.Hierarchy()) objects.Remove(child);
			return go;
		}

		/// <summary>Drops every object but those kept by DontDestroyOnLoad, then builds the scene.</summary>
		public static void Load(string name)
		{
			foreach (GameObject go in objects.Where(go => !go.keep && go.transform.parent == null).ToList()) Kill(go);
			building = true;
			scenes[name]();
			building = false;
			foreach (MonoBehaviour b in Behaviours(false)) Awake(b);
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (building || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		static List<MonoBehaviour> Behaviours(bool activeOnly = true) => objects
			.Where(go => !activeOnly || go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
			.Where(b => !activeOnly || b.enabled).ToList();

		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!b) return;
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions)
				?.Invoke(b, args);
		}

		/// <summary>One frame: Start, physics, Update, timers, LateUpdate, then destruction and a pending scene load.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			List<MonoBehaviour> live = Behaviours().Where(b => b.started).ToList();
			Physics();
			foreach (MonoBehaviour b in live) Send(b, "Update");
			foreach (Timer t in timers.Where(t => t.due <= Time.time).ToList())
			{
				timers.Remove(t);
				if (t.target != null) Object.Destroy(t.target);
				else if (!t.owner) continue;
				else if (t.routine != null) Step(t.owner, t.routine);
				else Send(t.owner, t.method);
			}
			foreach (MonoBehaviour b in live) Send(b, "LateUpdate");
			while (pending.Count > 0)
			{
				Object obj = pending[0];
				pending.RemoveAt(0);
				Kill(obj);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
			Input.EndFrame();
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it that much later, anything else next frame.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
				timers.Add(new Timer { due = Time.time + wait, owner = owner, routine = routine });
			}
		}

		static void Kill(Object obj)
		{
			if (!obj) return;
			if (obj is Component c)
			{
				if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject root = (GameObject)obj;
			List<GameObject> all = root.Hierarchy().ToList();
			foreach (MonoBehaviour b in all.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.awoken)) Send(b, "OnDestroy");
			root.transform.parent?.mChildren.Remove(root.transform);
			foreach (GameObject go in all)
			{
				go.destroyed = true;
				objects.Remove(go);
			}
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody rb = t.GetComponent<Rigidbody>();
				if (rb != null) return rb;
			}
			return null;
		}

		/// <summary>Rigidbodies move by their velocity; a pair of colliders, one of them on a body, that begins to overlap
		/// sends OnTriggerEnter to both objects.</summary>
		static void Physics()
		{
			List<GameObject> active = objects.Where(go => go.activeInHierarchy).ToList();
			foreach (GameObject go in active)
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null) go.transform.position = go.transform.position + rb.velocity * Time.deltaTime;
			}
			List<Collider> all = active.SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var bodies = all.ToDictionary(c => c, Body);
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				if (bodies[all[i]] == null) continue;
				for (int j = 0; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (bodies[a] == bodies[b] || (bodies[b] != null && j < i) || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			}
			touching = now;
			foreach (var (a, b) in entered)
			{
				Trigger(a, b);
				Trigger(b, a);
			}
		}

		static void Trigger(Collider self, Collider other)
		{
			if (!self || !other || !self.enabled || !other.enabled) return;
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter", other);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2 <= a.size.x + b.size.x && Math.Abs(d.y) * 2 <= a.size.y + b.size.y
				&& Math.Abs(d.z) * 2 <= a.size.z + b.size.z;
		}
	}
}
