using System;
using System.IO;
using System.Net.NetworkInformation;

// Stand-in for the engine's Application. The game's data folder is PersistentData beside the game
// unless set; the StreamingAssets folder lies beside the game.
namespace UnityEngine
{
	public static class Application
	{
		private static string dataPath;

		public static string persistentDataPath
		{
			get { return dataPath ?? (persistentDataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PersistentData")); }
			set { dataPath = Directory.CreateDirectory(value).FullName; }
		}

		public static string streamingAssetsPath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets"); } }

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opening " + url);
		}
	}
}
