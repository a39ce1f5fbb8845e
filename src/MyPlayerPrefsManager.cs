/*
 * Each setting is a typed static load or save of one PlayerPrefs key, and no state is held here.
 * Loading a key that was never saved gives 0 for ints and an empty string for strings, so callers
 * cannot tell a saved default from a missing value.
 */
using UnityEngine;

/// <summary>
/// Loads and saves the player's settings and progress in PlayerPrefs.
/// </summary>
public class MyPlayerPrefsManager {

	/// <summary>
	/// Reads 0 until something saves a different value.
	/// </summary>
	public static int loadZeroIfFirstTime(){
		return PlayerPrefs.GetInt("zeroIfFirstTime", 0);
	}

	public static void saveZeroIfFirstTime(int value){
		PlayerPrefs.SetInt("zeroIfFirstTime", value);
	}

	public static int loadCoin(){
		return PlayerPrefs.GetInt("coin", 0);
	}

	public static void saveCoin(int value){
		PlayerPrefs.SetInt("coin", value);
	}

	public static void saveLanguage(string value){
		PlayerPrefs.SetString("language", value);
	}

	public static void saveCategoryToPlay(int value){
		PlayerPrefs.SetInt("categoryToPlay", value);
	}

	public static void saveStageToPlay(int value){
		PlayerPrefs.SetInt("stageToPlay", value);
	}

	public static void saveLevelToPlay(int value){
		PlayerPrefs.SetInt("levelToPlay", value);
	}

	/// <summary>
	/// The text comes back exactly as it was stored, and any parsing is left to the caller. An
	/// empty result means nothing has been saved.
	/// </summary>
	public static string loadLastFreeCoinDateTime(){
		return PlayerPrefs.GetString("lastFreeCoinDateTime", "");
	}

	public static void saveLastFreeCoinDateTime(string value){
		PlayerPrefs.SetString("lastFreeCoinDateTime", value);
	}

	// MyStartScreenManager reads this key directly.
	public static void saveSoundVolume(int value){
		PlayerPrefs.SetInt("soundVolume", value);
	}

	public static int loadAdFree(){
		return PlayerPrefs.GetInt("adFree", 0);
	}

	public static void saveIfSharedAppUsingFacebook(int value){
		PlayerPrefs.SetInt("ifSharedAppUsingFacebook", value);
	}

	/// <summary>
	/// The video count and the last video time are separate keys, so saving one leaves the other
	/// unchanged.
	/// </summary>
	public static int loadVideoPlayTimes(){
		return PlayerPrefs.GetInt("videoPlayTimes", 0);
	}

	public static void saveVideoPlayTimes(int value){
		PlayerPrefs.SetInt("videoPlayTimes", value);
	}

	public static string loadLastVideoDateTime(){
		return PlayerPrefs.GetString("lastVideoDateTime", "");
	}

	public static void saveLastVideoDateTime(string value){
		PlayerPrefs.SetString("lastVideoDateTime", value);
	}
}
