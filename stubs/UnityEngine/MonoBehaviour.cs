using System.Collections;

// Stand-in for the engine's MonoBehaviour: a script the engine calls by method name (see Engine). A
// coroutine runs to its end when started, so none is left for StopAllCoroutines to stop.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool live;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(routine);
		}

		public void StopAllCoroutines()
		{
		}
	}
}
