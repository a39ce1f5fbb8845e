// Stand-in for the Google Mobile Ads SDK's banner sizes.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		private readonly int width;
		private readonly int height;

		/// <summary>
		/// Private in this stub, unlike the plugin's public constructor.
		/// </summary>
		private AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public static readonly AdSize Banner = new AdSize(320, 50);
		public static readonly AdSize IABBanner = new AdSize(468, 60);
		public static readonly AdSize Leaderboard = new AdSize(728, 90);

		public override string ToString()
		{
			return width + "x" + height;
		}
	}
}
