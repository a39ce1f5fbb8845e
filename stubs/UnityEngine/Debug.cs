using System;

// Stand-in for the engine's Debug: the log goes to standard output; nothing is drawn.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
