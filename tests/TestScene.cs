using System;
using System.IO;
using System.Net;
using TapjoyUnity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's scene as the start program builds it, loaded and started in a data folder of its own,
/// with no ad filled, no server reachable and standard output kept in Output.
/// </summary>
public class TestScene : IDisposable
{
	private static readonly TextWriter console = Console.Out;
	public readonly StringWriter Output = new StringWriter();
	public readonly string DataPath;

	public TestScene(string dataPath = null, string adsFilled = null, string proxy = "http://127.0.0.1:1", string tapjoyCurrency = null)
	{
		Engine.Unload();
		DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "quiz-tests", Guid.NewGuid().ToString());
		Application.persistentDataPath = DataPath;
		Environment.SetEnvironmentVariable("AD_NETWORKS_WITH_ADS", adsFilled);
		Environment.SetEnvironmentVariable("TAPJOY_CURRENCY", tapjoyCurrency);
		WebRequest.DefaultWebProxy = new WebProxy(proxy);
		Tapjoy.IsConnected = false;
		Tapjoy.spent = 0;
		FB.IsInitialized = FB.IsLoggedIn = FB.cancelFeed = false;
		AudioListener.pause = false;
		Console.SetOut(Output);
		Engine.Load(Program.Build());
		Engine.Frame();
	}

	public static T Find<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	public void Click(string path)
	{
		GameObject.Find(path).SendMessage("OnClick");
		Engine.Frame();
	}

	public static bool Shown(MyScreensEnum screen)
	{
		return GameObject.Find("/UI Root/Camera/" + screen) != null;
	}

	public void Dispose()
	{
		Engine.Unload();
		Console.SetOut(console);
	}
}
