// Stand-in for the engine's Time: one physics step is Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
	}
}
