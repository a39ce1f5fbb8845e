// Stand-in for the Google Mobile Ads SDK's ad request.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
