/// <summary>
/// Banner sizes named width by height, with Empty as the first value.
/// </summary>
public enum MyBannerSizeEnum {
	Empty,
	Banner_320x50,
	Banner_468x60,
	Banner_728x90
}
