/*
 * Holds the app's shared settings: ad network and store ids, coin amounts and prices, font
 * resource paths, UI switches, and base numbers for object ids. Most members are const. The static
 * fields that are not const can be reassigned at runtime, and the three database connection
 * strings start as null until MyGameManager.Start fills them. GetCategoryName is the one method;
 * it turns a category number into a localized name.
 */
using UnityEngine;

public class MyGameConstants {

	// *****************************************************
	// Constant Values
	// *****************************************************
	public const string APP_BUNDLE_NAME = "com.dratavan.adivinalacomida";

	// *****************************************************
	// DB Info
	// *****************************************************
	public static string DB_CONNECTION_STRING_FILE_QUESTION;
	/// <summary>
	/// These three connection strings stay null until MyGameManager.Start sets each one to
	/// "URI=file:", the persistent data path, "/" and the matching file name below. Any code that
	/// reads them before that gets null.
	/// </summary>
	public static string DB_CONNECTION_STRING_FILE_GAMESTATE;
	public static string DB_CONNECTION_STRING_FILE_HINT;

	/// <summary>
	/// MyGameManager copies files with these names from StreamingAssets into the persistent data
	/// path, and the connection strings point at those copies.
	/// </summary>
	public static string FILE_QUESTION_NAME = "libquest.dll";
	public static string FILE_GAMESTATE_NAME = "libgamestate.dll";
	public static string FILE_HINT_NAME = "libhint.dll";



	// *****************************************************
	// Font for Different Language
	// *****************************************************
	public static string FONT_TITLE_KOREAN = "Fonts/Americano_bold_korean";
	public static string FONT_TITLE_LATIN = "Fonts/Cabin-Bold-TTF";

	public static string FONT_MESSAGE_LATIN = "Fonts/MICROSS";
	public static string FONT_MESSAGE_KOREAN = "Fonts/HMKMG";

	public static string FONT_OTHER_LATIN = "Fonts/Broadway_latin";
	public static string FONT_OTHER_KOREAN = "Fonts/Americano_bold_korean";

	public static float FONT_TITLE_KOREAN_Y_CHANGE = 2;
	public static float FONT_MESSAGE_KOREAN_Y_CHANGE = 2;
	public static float FONT_OTHER_KOREAN_Y_CHANGE = 2;

	/// <summary>
	/// Holds one entry, the same value as DEFAULT_LANGUAGE.
	/// </summary>
	public static string[] AVAILABLE_LANGUAGES = { 
		"Spanish"
	};


	// *****************************************************
	// Coin Pack
	// *****************************************************
	public static int COIN_PACK1_COIN_AMOUNT = 1000;
	/// <summary>
	/// Pack amounts go with the prices and product ids below by pack number 1 to 5.
	/// </summary>
	public static int COIN_PACK2_COIN_AMOUNT = 2500;
	public static int COIN_PACK3_COIN_AMOUNT = 7500;
	public static int COIN_PACK4_COIN_AMOUNT = 20000;
	public static int COIN_PACK5_COIN_AMOUNT = 50000;

	/// <summary>
	/// Prices are kept as display text, not as numbers.
	/// </summary>
	public static string COIN_PACK1_DEFAULT_PRICE = "$0.99";
	public static string COIN_PACK2_DEFAULT_PRICE = "$1.99";
	public static string COIN_PACK3_DEFAULT_PRICE = "$4.99";
	public static string COIN_PACK4_DEFAULT_PRICE = "$9.99";
	public static string COIN_PACK5_DEFAULT_PRICE = "$19.99";



	// *****************************************************
	// Constant Strings
	// *****************************************************
	public const string VUNGLE_APP_ID = "YOUR_VUNGLE_APP_ID";
	public const string VUNGLE_APP_ID_IOS = "YOUR_VUNGLE_APP_ID_IOS";

	// For FlurryAndroid
	public const string FLURRY_APP_API_KEY = "YOUR_FLURRY_API_KEY";
	/// <summary>
	/// MyFlurryManager matches callback space names against these with Equals, so each one must
	/// equal the space name exactly and must differ from the other two.
	/// </summary>
	public const string FLURRY_ID_BANNER = "Adivina la Comida - Banner";
	public const string FLURRY_ID_INTERSTITIAL = "Adivina la Comida - Interstitial";
	public const string FLURRY_ID_VIDEO = "Adivina la Comida - Video";

	public const string INMOBI_ID = "YOUR_INMOBI_ID";
	public const string INMOBI_ID_INTERSTITIAL = "YOUR_INMOBI_ID_INTERSTITIAL";

	public const string ADMOB_ID_BANNER_ANDROID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public const string ADMOB_ID_INTERSTITIAL_ANDROID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	public const string ADMOB_TEST_DEVICE = "YOUR_ADMOB_TEST_DEVICE_ID";
	public const int ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL = 70;

	public const int MAX_VIDEO_PLAY_PER_DAY = 5;

	public const string AD_NETWORK_SELECT_URL = "http://dratavan.com/select_ad_network_v2.php";
	public const string IN_APP_AD_URL = "http://dratavan.com/in_app_ad.php";
	/// <summary>
	/// Sent as the "platform" form field in MyInAppAdManager's list request.
	/// </summary>
	public const string IN_APP_AD_PLATFORM = "1";


	// for ADCOLONY
	public const string  ADCOLONY_CLIENT_OPTIONS = "version:1.00,store:google"; //or version:x.00,store:amazon if using Amazon
	public const string ADCOLONY_APPID = "YOUR_ADCOLONY_APP_ID";
	public const string ADCOLONY_ZONEID = "YOUR_ADCOLONY_ZONE_ID";


	public const string GOOGLE_PLAY_SECRET = "YOUR_GOOGLE_PLAY_LICENSE_KEY";



	// *****************************************************
	// In-App Purchase
	// *****************************************************
	public const string COIN_PACK1_ID = "coinpack1";
	/// <summary>
	/// Product ids; pack N here goes with COIN_PACKN_COIN_AMOUNT.
	/// </summary>
	public const string COIN_PACK2_ID = "coinpack2";
	public const string COIN_PACK3_ID = "coinpack3";
	public const string COIN_PACK4_ID = "coinpack4";
	public const string COIN_PACK5_ID = "coinpack5";
	
	/// <summary>
	/// On first launch MyGameManager sets the balance to this value, replacing any stored amount
	/// rather than adding to it.
	/// </summary>
	public const int COIN_FIRST_TIME = 1000;
	public const int COIN_FREE_PER_DAY = 30;

	public const int COIN_SOLVE_LEVEL = 30;
	public const int COIN_SOLVE_STAGE = 100;
	public const int COIN_SOLVE_CATEGORY = 100;

	public const int COIN_HINT_SHOW_LETTER = 200;
	public const int COIN_HINT_REMOVE_LETTER = 50;
	public const int COIN_HINT_SOLVE_QUESTION = 300;

	/// <summary>
	/// Added when the Facebook feed post is made.
	/// </summary>
	public const int COIN_FACEBOOK_APP_SHARE = 250;
	public const int COIN_FACEBOOK_LIKE_US = 250;

	public const int COIN_RATE_APP = 250;

	public const int COIN_WATCH_VIDEO = 30;



	// *****************************************************
	// タグ
	// *****************************************************
	public const string APP_MARKET_URL = "market://details?id=com.dratavan.adivinalacomida";
	/// <summary>
	/// Used as the link in the Facebook feed post, which also carries COMPANY_NAME and COMPANY_URL.
	/// </summary>
	public const string APP_WEB_URL = "http://play.google.com/store/apps/details?id=com.dratavan.adivinalacomida";

	public const string COMPANY_NAME = "DrataVan";
	public const string COMPANY_URL = "www.dratavan.com";
	public const string WEBSITE_URL = "market://search?q=pub:DrataVan";
	public const string FACEBOOK_PAGE_URL = "http://www.facebook.com/dratavan";
	public const string FACEBOOK_MARKET_URL = "fb://page/000000000000000";


	// *****************************************************
	// UI 変化
	// *****************************************************
	public const bool USE_CHOOSE_CATEGORY = true;
	public const bool USE_CHOOSE_STAGE = true;
	public const bool USE_CHOOSE_LEVEL = true;
	public const bool USE_IMAGE_IN_LEVEL_BUTTON = true;

	public const bool ONLY_USE_DEFAULT_LANGUAGE = true;
	/// <summary>
	/// Each launch, MyGameManager sets Localization.language to this value and saves it, replacing
	/// any saved choice.
	/// </summary>
	public const string DEFAULT_LANGUAGE = "Spanish";


	// *****************************************************
	// Resources
	// *****************************************************
	public const bool SUPPORT_KOREAN = false;

	
	// *****************************************************
	// 値調整
	// *****************************************************
	public const int PREFIX_ANSWER_ID = 1000;
	public const int PREFIX_OPTION_ID = 2000;
	public const int PREFIX_OPTION_BACK_ID = 3000;
	public const int PREFIX_ANSWER_BLANK_SPACE_ID = 4000;
	public const int PREFIX_STAGE_BUTTON_ID = 5000;
	public const int PREFIX_LEVEL_BUTTON_ID = 6000;
	/// <summary>
	/// MyInAppAdManager adds the list index to this value to name ad buttons, giving 7000 for the
	/// first, 7001 for the second, and so on.
	/// </summary>
	public const int PREFIX_IN_APP_AD_ID = 7000;	
	
	
	// --------------------------------
	// Encryption Key
	// --------------------------------
	public const string LOCAL_YOLSE = "YOUR_LOCAL_ENCRYPTION_KEY";
	
	
	
	// *****************************************************
	// 名前
	// *****************************************************
	public static string GetCategoryName(int categoryId){
		// Ids 1 to 7 map to their localization keys. Any other id, including 0 and negative
		// numbers, falls to the default, which uses the same key as 1. For example,
		// GetCategoryName(9) returns the same text as GetCategoryName(1).
		switch(categoryId){
		case 1:
			return Localization.Get("Argentina");
		case 2:
			return Localization.Get("Colombia");
		case 3:
			return Localization.Get("Chile");
		case 4:
			return Localization.Get("Ecuador");
		case 5:
			return Localization.Get("Spain");
		case 6:
			return Localization.Get("Mexico");
		case 7:
			return Localization.Get("Peru");
		default:
			return Localization.Get("Argentina");
		}
	}

}
