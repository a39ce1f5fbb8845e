// Stand-in for the engine's Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sign(float f)
		{
			return f >= 0 ? 1 : -1;
		}
	}
}
