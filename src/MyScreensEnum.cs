/// <summary>
/// Screens and dialog boxes. Each is an object of the same name under "UI Root/Camera".
/// </summary>
public enum MyScreensEnum {
	StartScreen,
	ChooseCategoryScreen,
	PlayScreen,
	InAppAdScreen,
	CoinShopDialogBox,
	DailyFreeCoinDialogBox,
	SelectLanguageDialogBox,
	MessageDialogBox
}
