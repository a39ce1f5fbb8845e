/*
 * Unity adds a new GameObject to the active scene at once, but here an object stays outside the
 * scene until it or its root is passed to Engine.Load, so Awake waits until then. SendMessage
 * skips a component without the method silently, while Unity logs an error by default.
 */
using System;
using System.Collections.Generic;

// Stand-in for the engine's GameObject: a named object in the tree, with components and an active state.
namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			transform = t;
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal bool inScene { get { return Engine.roots.Contains(transform.root.gameObject); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(this))
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is T) found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null) AddComponent(required.type);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.Call(c, methodName, value);
			}
		}

		// A name finds an active object of that name; a path ("/UI Root/Camera") finds it from the root.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.All())
			{
				string path = go.transform.Path();
				if (go.activeInHierarchy && (path == name || path.EndsWith("/" + name))) return go;
			}
			return null;
		}
	}
}
