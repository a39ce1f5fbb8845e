using System;
using UnityEngine;

// Stand-in for the Tapjoy SDK: it connects on the next frame; the currency earned is the environment
// variable TAPJOY_CURRENCY (0 when unset), less what is spent; a video plays to its end on the next frame.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		internal static int spent;

		public static event Action OnConnectSuccess;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action OnVideoStart;
		public static event Action<string> OnVideoError;
		public static event Action OnVideoComplete;

		public static bool IsConnected { get; internal set; }

		public static void Connect()
		{
			Engine.Later(() =>
			{
				IsConnected = true;
				if (OnConnectSuccess != null) OnConnectSuccess();
			});
		}

		public static void ShowOffers()
		{
			StandInAds.Show("tapjoy", "the offer wall");
		}

		public static void GetCurrencyBalance()
		{
			int earned = int.Parse(Environment.GetEnvironmentVariable("TAPJOY_CURRENCY") ?? "0");
			if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse("coins", earned - spent);
		}

		public static void SpendCurrency(int amount)
		{
			spent += amount;
		}

		internal static void PlayVideo()
		{
			Engine.Later(() =>
			{
				if (OnVideoStart != null) OnVideoStart();
				if (OnVideoComplete != null) OnVideoComplete();
			});
		}
	}
}
