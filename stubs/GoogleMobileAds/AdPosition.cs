// Stand-in for the Google Mobile Ads SDK's banner positions.
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom
	}
}
