// Stand-in for the engine's AudioListener.
namespace UnityEngine
{
	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}
}
