// Stand-in for the Flurry plugin's ad placements.
public enum FlurryAdPlacement
{
	FLURRY_BANNER,
	FLURRY_INTERSTITIAL
}
