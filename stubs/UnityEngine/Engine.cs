using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

// Stand-in for the engine's player loop, which a game's scripts never name: the loaded scene, the
// calls by method name (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable, OnApplicationPause),
// coroutines and prefab copies. The start program and the tests drive it in place of the engine.
namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<Action> nextFrame = new List<Action>();

		// Puts built objects into the scene, as a scene load does: Awake and OnEnable run on the active ones.
		public static void Load(params GameObject[] objects)
		{
			roots.AddRange(objects);
			foreach (GameObject go in objects) Refresh(go);
		}

		// Takes every object out of the scene; OnDisable runs on the active ones.
		public static void Unload()
		{
			GameObject[] old = roots.ToArray();
			roots.Clear();
			nextFrame.Clear();
			foreach (GameObject go in old) Refresh(go);
		}

		// One frame and one physics step: Start once, then the answers due from earlier frames, then Update
		// and FixedUpdate.
		public static void Frame()
		{
			Action[] due = nextFrame.ToArray();
			nextFrame.Clear();
			List<MonoBehaviour> waiting;
			while ((waiting = Live().FindAll(mb => !mb.started)).Count > 0)
			{
				foreach (MonoBehaviour mb in waiting)
				{
					if (!mb.live) continue;
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (Action action in due) action();
			Broadcast("Update");
			Broadcast("FixedUpdate");
		}

		public static void Pause(bool pause)
		{
			Broadcast("OnApplicationPause", pause);
		}

		internal static void Broadcast(string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in Live())
			{
				if (mb.live) Call(mb, methodName, value);
			}
		}

		internal static void Later(Action action)
		{
			nextFrame.Add(action);
		}

		internal static List<GameObject> Tree(GameObject top)
		{
			List<GameObject> found = new List<GameObject> { top };
			foreach (Transform child in top.transform.children.ToArray()) found.AddRange(Tree(child.gameObject));
			return found;
		}

		internal static List<GameObject> All()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) all.AddRange(Tree(root));
			return all;
		}

		private static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in All())
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.live) live.Add(mb);
				}
			}
			return live;
		}

		// Brings each script under go in step with its object: Awake the first time the object is active
		// in the scene, then OnEnable or OnDisable as it turns on or off.
		internal static void Refresh(GameObject go)
		{
			foreach (GameObject o in Tree(go))
			{
				foreach (Component c in o.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					if (!mb.awoken && o.inScene && o.activeInHierarchy)
					{
						mb.awoken = true;
						Call(mb, "Awake");
					}
					bool on = mb.awoken && mb.enabled && o.inScene && o.activeInHierarchy;
					if (on == mb.live) continue;
					mb.live = on;
					Call(mb, on ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal static void Call(Component c, string methodName, object value = null)
		{
			MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		// Runs a coroutine to its end at once; a yielded WWW is done already (see WWW).
		internal static void Run(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}

		// A copy of a prefab's hierarchy and components; references inside it point at the copies.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = CopyTree(original, copies);
			foreach (KeyValuePair<object, object> pair in copies)
			{
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, copies);
			}
			return copy;
		}

		private static GameObject CopyTree(GameObject original, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.active = original.active;
			copies[original] = copy;
			foreach (Component c in original.components)
			{
				Component n = c is Transform ? copy.transform : (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				if (!(c is Transform)) copy.components.Add(n);
				copies[c] = n;
			}
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, copies);
				childCopy.transform.parent = copy.transform;
			}
			return copy;
		}

		private static void CopyFields(Component original, Component copy, Dictionary<object, object> copies)
		{
			if (original is Behaviour) ((Behaviour)copy).enabledState = ((Behaviour)original).enabledState;
			for (Type t = original.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || t == typeof(Transform)) continue;
					object value = f.GetValue(original);
					object mapped;
					if (value != null && copies.TryGetValue(value, out mapped)) value = mapped;
					f.SetValue(copy, value);
				}
			}
		}
	}
}
