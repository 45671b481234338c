// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Alive => !destroyed;

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || !a.Alive, bn = b is null || !b.Alive;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		/// <summary>Clones the whole hierarchy; fields that point into it point at the copies.</summary>
		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			foreach (GameObject go in original.Hierarchy())
			{
				map[go] = (Object)RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
				foreach (Component c in go.components)
				{
					map[c] = (Object)RuntimeHelpers.GetUninitializedObject(c.GetType());
				}
			}
			foreach (var pair in map)
			{
				for (Type t = pair.Key.GetType(); t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
					}
				}
			}
			GameObject clone = (GameObject)map[original];
			clone.name += "(Clone)";
			clone.transform.mParent = null;
			foreach (GameObject go in clone.Hierarchy())
			{
				Engine.objects.Add(go);
				go.keep = false;
			}
			foreach (GameObject go in clone.Hierarchy())
			{
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
				{
					b.awoken = b.started = false;
					Engine.Awake(b);
				}
			}
			return clone;
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o)
			{
				return map.TryGetValue(o, out Object copy) ? copy : o;
			}
			if (v is Array a)
			{
				Array arr = (Array)a.Clone();
				for (int i = 0; i < arr.Length; i++) arr.SetValue(Map(a.GetValue(i), map), i);
				return arr;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(Map(item, map));
				return copy;
			}
			return v;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>Destroyed at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.pending.Add(obj);
		}

		public static void Destroy(Object obj, float seconds)
		{
			if (obj) Engine.timers.Add(new Engine.Timer { due = Time.time + seconds, target = obj });
		}

		/// <summary>
		/// Only a GameObject is accepted here, and a component throws InvalidCastException, while
		/// Unity keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).keep = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;
		Transform mTransform;

		/// <summary>A new object is in the scene; the example keeps prefabs out with Engine.Prefab.</summary>
		public GameObject(string name)
		{
			this.name = name;
			mTransform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => mTransform;
		public GameObject gameObject => this;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only sets the flag; unlike Unity, no OnEnable or OnDisable is sent.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && Engine.objects.Contains(this)) Engine.Awake(b);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Hierarchy().SelectMany(go => go.components.OfType<T>()).ToArray();

		internal IEnumerable<GameObject> Hierarchy() =>
			new[] { this }.Concat(transform.mChildren.SelectMany(t => t.gameObject.Hierarchy()));

		/// <summary>Active scene objects only.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Alive => !destroyed && gameObject.Alive;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Messages (Awake, Start, Update, LateUpdate, OnDestroy, OnTriggerEnter) are called by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing here; Unity returns a Coroutine that StopCoroutine can use.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		public void Invoke(string methodName, float time) =>
			Engine.timers.Add(new Engine.Timer { due = Time.time + time, owner = this, method = methodName });

		public static void print(object message) => Debug.Log(message);
	}
}
