using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for the Facebook SDK: Init and Login succeed and call back; Feed and API say what they
// would post and call back. The feed is posted unless cancelFeed has the person cancel it.
public static class FB
{
	internal static bool cancelFeed;

	public static bool IsInitialized { get; internal set; }

	public static bool IsLoggedIn { get; internal set; }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		IsInitialized = true;
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		callback(new FBResult());
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, Action<FBResult> callback)
	{
		Console.WriteLine("Facebook feed: " + linkName + " " + link + " " + linkDescription);
		callback(new FBResult { Text = cancelFeed ? "{\"cancelled\":true}" : "{\"id\":\"1\"}" });
	}

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm formData)
	{
		foreach (KeyValuePair<string, byte[]> file in formData.binaryData)
		{
			Console.WriteLine("Facebook " + method + " " + query + ": " + file.Key + ", " + file.Value.Length + " bytes");
		}
		callback(new FBResult());
	}
}
