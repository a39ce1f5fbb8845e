using System;

// Stand-in for the Tapjoy SDK's placements: content is ready when AD_NETWORKS_WITH_ADS names tapjoy
// (see StandInAds); a placement named for video plays a video.
namespace TapjoyUnity
{
	public class TJPlacement
	{
		private readonly string name;
		private bool ready;

		public static event Action<TJPlacement> OnContentReady;

		private TJPlacement(string name)
		{
			this.name = name;
		}

		public static TJPlacement CreatePlacement(string name)
		{
			return new TJPlacement(name);
		}

		public void RequestContent()
		{
			ready = StandInAds.HasAd("tapjoy");
			if (ready && OnContentReady != null) OnContentReady(this);
		}

		public bool IsContentAvailable()
		{
			return ready;
		}

		public bool IsContentReady()
		{
			return ready;
		}

		public string GetName()
		{
			return name;
		}

		public void ShowContent()
		{
			StandInAds.Show("tapjoy", name);
			if (name.Contains("Video")) Tapjoy.PlayVideo();
		}
	}
}
