// Stand-in for the engine's Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}
}
