/*
 * Setting parent keeps localPosition, so the world position moves, while Unity keeps the world
 * position. Find matches only a direct child's name, not a Unity-style path.
 */
using System.Collections.Generic;

// Stand-in for the engine's Transform: parent, children and placement (no rotation or scale of children).
namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				Engine.Refresh(gameObject);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string childName)
		{
			foreach (Transform child in children)
			{
				if (child.name == childName) return child;
			}
			return null;
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + translation;
		}

		internal string Path()
		{
			return (parentTransform == null ? "" : parentTransform.Path()) + "/" + name;
		}
	}
}
