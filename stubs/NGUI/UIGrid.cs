using UnityEngine;

// Stand-in for NGUI's UIGrid: Reposition lays the children out one under another, in order.
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200;

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(0, -i * cellHeight, 0);
		}
	}
}
