using UnityEngine;

// Stand-in for NGUI's NGUITools.
public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Engine.Copy(prefab);
		go.transform.parent = parent.transform;
		return go;
	}

	// Detaches the object at once, so its parent's childCount drops.
	public static void Destroy(GameObject go)
	{
		go.transform.parent = null;
	}
}
