// Stand-in for Unity: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform and
// RectTransform, with only the members that the game scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	/// <summary>
	/// Object.Destroy queues only a GameObject here, and any other Object passed to it is ignored;
	/// Unity's Destroy on a component removes that component from its GameObject.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Clones a GameObject with its children and components; references inside the copied tree point into the copy.</summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			bool building = Engine.building;
			Engine.building = true;
			// The cast means only a GameObject can be instantiated in this stub. Unity also
			// accepts a component, and then clones its whole GameObject and returns the
			// component's copy.
			GameObject copy = Clone((GameObject)original, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
						if (v is UnityEvent e) f.SetValue(c, e.Remap(map));
					}
			Engine.building = building;
			Engine.Refresh(copy);
			return copy;
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			map[source] = go;
			go.active = source.active;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = c.CloneFor(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, map).transform.SetParent(go.transform);
			return go;
		}

		/// <summary>Destroys a GameObject at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Engine.destroyQueue.Add(go);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			// Every GameObject made here carries a RectTransform. In Unity, new GameObject gets a
			// plain Transform.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>This object's components first, then its active children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}

		/// <summary>The first active object of that name in the scene.</summary>
		public static GameObject Find(string name)
		{
			return Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual void Tick(float deltaTime) { }

		internal virtual Component CloneFor(GameObject go)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Clearing enabled changes nothing in this stub, since the engine looks only at
		/// activeInHierarchy. In Unity a disabled Behaviour gets OnDisable and no more Update.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, isEnabled;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, left = time }); }
		public static void print(object message) { Debug.Log(message); }

		internal override Component CloneFor(GameObject go)
		{
			var c = (MonoBehaviour)base.CloneFor(go);
			c.awoken = c.started = c.isEnabled = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Only the parent link changes here, so localPosition is kept and the world position may
		/// move. Unity's SetParent with one argument keeps the world position.
		/// </summary>
		public void SetParent(Transform parent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this); else Engine.roots.Remove(this);
			parentTransform = parent;
			if (parent != null) parent.children.Add(this); else Engine.roots.Add(this);
			Engine.Refresh(gameObject);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// This is plain localPosition x and y here; in Unity anchoredPosition is measured from the
		/// anchors.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
