/*
 * Launches the game through TestScene on a player data folder and checks what the start screen
 * does. The tests cover first-run setup, copying the data files from streaming assets, the daily
 * coin gift, continuing, navigation, go-back order, the coin shop, sound and language. A TestScene
 * given an earlier DataPath relaunches on the same saved data, which is how the tests check what
 * persists. The last gift date is written and read in DateFormat with the invariant culture, so
 * the stored string parses the same under any locale.
 */
using System;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class StartScreenTests
{
	const string DateFormat = "ddd dd MMM h:mm tt yyyy";
	/// <summary>
	/// Data files copied from streaming assets into the player's folder; libgamestate is opened
	/// below as a SQLite database.
	/// </summary>
	static readonly string[] Files = { "libquest.dll", "libgamestate.dll", "libhint.dll" };

	static bool Active(string path)
	{
		return GameObject.Find(path) != null;
	}

	static string FontOf(string path)
	{
		return TestScene.Find<UILabel>(path).trueTypeFont.name;
	}

	static byte[] Source(string file)
	{
		return File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, file));
	}

	// A player's data folder with a balance and the date of the last daily coins.
	static string Player(int coins, DateTime lastFreeCoins)
	{
		// A fresh folder per call keeps each test's saved data apart.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "quiz-tests", Guid.NewGuid().ToString());
		MyPlayerPrefsManager.saveCoin(coins);
		MyPlayerPrefsManager.saveZeroIfFirstTime(1);
		MyPlayerPrefsManager.saveLastFreeCoinDateTime(lastFreeCoins.ToString(DateFormat, CultureInfo.InvariantCulture));
		return Application.persistentDataPath;
	}

	static DateTime SavedFreeCoinDay()
	{
		// Only the day is compared, since the saved time of day varies.
		return DateTime.ParseExact(MyPlayerPrefsManager.loadLastFreeCoinDateTime(), DateFormat, CultureInfo.InvariantCulture).Date;
	}

	[Fact]
	public void FirstLaunchGivesCoinsCopiesDataSetsSpanishAndShowsStartScreen()
	{
		using (TestScene scene = new TestScene())
		{
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen));
			Assert.Equal(1030, MyPlayerPrefsManager.loadCoin());
			Assert.Equal("Spanish", Localization.language);
			Assert.Equal("Spanish", PlayerPrefs.GetString("language"));
			foreach (string file in Files)
			{
				Assert.Equal(Source(file), File.ReadAllBytes(Path.Combine(scene.DataPath, file)));
			}
		}
	}

	[Fact]
	public void RelaunchKeepsBalanceAndProgressButRenewsQuestionsAndLanguage()
	{
		string data;
		using (TestScene scene = new TestScene())
		{
			data = scene.DataPath;
		}
		// Between launches the balance and language are changed and every data file is
		// overwritten, to see which of them survive a relaunch.
		MyPlayerPrefsManager.saveCoin(5);
		MyPlayerPrefsManager.saveLanguage("English");
		Localization.language = "English";
		foreach (string file in Files)
		{
			File.WriteAllText(Path.Combine(data, file), "changed");
		}
		using (TestScene scene = new TestScene(data))
		{
			// The balance stays, the language returns to Spanish, and only the question file is
			// copied again. The game state and hint files keep the overwritten text.
			Assert.Equal(5, MyPlayerPrefsManager.loadCoin());
			Assert.Equal("Spanish", Localization.language);
			Assert.Equal("Spanish", PlayerPrefs.GetString("language"));
			Assert.Equal(Source("libquest.dll"), File.ReadAllBytes(Path.Combine(data, "libquest.dll")));
			Assert.Equal("changed", File.ReadAllText(Path.Combine(data, "libgamestate.dll")));
			Assert.Equal("changed", File.ReadAllText(Path.Combine(data, "libhint.dll")));
		}
	}

	[Fact]
	public void FailedCopyWritesNothingSoTheNextLaunchCopies()
	{
		string source = Path.Combine(Application.streamingAssetsPath, "libhint.dll"), data = null;
		// Hiding one source file makes the first launch fail to copy it; finally puts it back for
		// the next launch and for other tests.
		File.Move(source, source + ".away");
		try
		{
			using (TestScene scene = new TestScene())
			{
				data = scene.DataPath;
				Assert.False(File.Exists(Path.Combine(data, "libhint.dll")));
			}
		}
		finally { File.Move(source + ".away", source); }
		using (new TestScene(data))
		{
			Assert.Equal(Source("libhint.dll"), File.ReadAllBytes(Path.Combine(data, "libhint.dll")));
		}
	}

	[Fact]
	public void NewDayAddsDailyCoinsOnceAndOpensDialog()
	{
		string data = Player(100, DateTime.Now.AddDays(-1));
		using (TestScene scene = new TestScene(data))
		{
			// The last gift was yesterday, so 100 becomes 130 and the saved date moves to today.
			Assert.Equal(130, MyPlayerPrefsManager.loadCoin());
			Assert.True(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));
			Assert.Equal(DateTime.Today, SavedFreeCoinDay());
		}
		using (TestScene scene = new TestScene(data))
		{
			// A second launch on the same day gives no coins and shows no dialog.
			Assert.Equal(130, MyPlayerPrefsManager.loadCoin());
			Assert.False(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));
		}
	}

	[Fact]
	public void FutureDailyCoinDateIsResetWithoutCoins()
	{
		using (TestScene scene = new TestScene(Player(100, DateTime.Now.AddDays(3))))
		{
			Assert.Equal(100, MyPlayerPrefsManager.loadCoin());
			Assert.False(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));
			Assert.Equal(DateTime.Today, SavedFreeCoinDay());
		}
	}

	[Fact]
	public void ContinueOpensLastPlayedLevelFromGameState()
	{
		using (TestScene scene = new TestScene())
		{
			using (SqliteConnection db = new SqliteConnection("URI=file:" + Path.Combine(scene.DataPath, "libgamestate.dll")))
			{
				db.Open();
				using (SqliteCommand command = db.CreateCommand())
				{
					// Writes the last played level straight into the game-state database. Continue
					// must read it and pass it to the play screen through PlayerPrefs.
					command.CommandText = "UPDATE LAST_PLAY_LEVEL SET category = 3, stage = 2, level = 7";
					command.ExecuteNonQuery();
				}
			}
			scene.Click("ContinueButton");
			Assert.True(TestScene.Shown(MyScreensEnum.PlayScreen));
			Assert.False(TestScene.Shown(MyScreensEnum.StartScreen));
			Assert.Equal(3, PlayerPrefs.GetInt("categoryToPlay"));
			Assert.Equal(2, PlayerPrefs.GetInt("stageToPlay"));
			Assert.Equal(7, PlayerPrefs.GetInt("levelToPlay"));
		}
	}

	[Fact]
	public void StartOpensCategoriesAndBackReturnsToStartScreen()
	{
		using (TestScene scene = new TestScene())
		{
			// A fresh launch shows the daily coin dialog, so it is closed first.
			scene.Click("DailyFreeCoinDialogBox/CloseButton");
			scene.Click("StartButton");
			Assert.True(TestScene.Shown(MyScreensEnum.ChooseCategoryScreen));
			Assert.False(TestScene.Shown(MyScreensEnum.StartScreen));
			scene.Click("TopBar/BackButton");
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen));
			Assert.False(TestScene.Shown(MyScreensEnum.ChooseCategoryScreen));
		}
	}

	[Fact]
	public void GoBackClosesTopDialogFirstThenScreensInOrderAndStopsAtFirst()
	{
		using (TestScene scene = new TestScene())
		{
			MyScreensLoader loader = TestScene.Find<MyScreensLoader>("GameManager");
			scene.Click("SelectLanguageButton");
			// The language dialog sits over the daily dialog, so go-back closes it first and then
			// the daily dialog. A third go-back leaves the start screen shown.
			loader.GoBack();
			Assert.False(TestScene.Shown(MyScreensEnum.SelectLanguageDialogBox));
			Assert.True(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));
			loader.GoBack();
			Assert.False(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));
			loader.GoBack();
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen));

			scene.Click("StartButton");
			loader.OpenSpecificScreen(MyScreensEnum.PlayScreen);
			loader.OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
			// The first go-back closes the coin shop. Later calls walk back through Play,
			// ChooseCategory and Start, and a further call stays on Start, with exactly one of the
			// three screens shown each time.
			MyScreensEnum[] expected = { MyScreensEnum.PlayScreen, MyScreensEnum.ChooseCategoryScreen, MyScreensEnum.StartScreen, MyScreensEnum.StartScreen };
			foreach (MyScreensEnum screen in expected)
			{
				loader.GoBack();
				Assert.False(TestScene.Shown(MyScreensEnum.CoinShopDialogBox));
				foreach (MyScreensEnum other in new[] { MyScreensEnum.StartScreen, MyScreensEnum.ChooseCategoryScreen, MyScreensEnum.PlayScreen })
				{
					Assert.Equal(other == screen, TestScene.Shown(other));
				}
			}
		}
	}

	[Fact]
	public void CoinShopOpensOverStartAndTopBarScreensAndBackClosesOnlyIt()
	{
		using (TestScene scene = new TestScene())
		{
			scene.Click("StartScreen/CoinShopButton");
			Assert.True(TestScene.Shown(MyScreensEnum.CoinShopDialogBox));
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen));
			// The leading slash names the dialog's back button by absolute path.
			scene.Click("/UI Root/Camera/CoinShopDialogBox/BackButton");
			Assert.False(TestScene.Shown(MyScreensEnum.CoinShopDialogBox));
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen));

			scene.Click("StartButton");
			scene.Click("ChooseCategoryScreen/TopBar/CoinShopButton");
			Assert.True(TestScene.Shown(MyScreensEnum.CoinShopDialogBox));
			Assert.True(TestScene.Shown(MyScreensEnum.ChooseCategoryScreen));
			scene.Click("/UI Root/Camera/CoinShopDialogBox/BackButton");
			Assert.False(TestScene.Shown(MyScreensEnum.CoinShopDialogBox));
			Assert.True(TestScene.Shown(MyScreensEnum.ChooseCategoryScreen));
		}
	}

	[Fact]
	public void SoundButtonsMuteAndUnmuteAndSwap()
	{
		using (TestScene scene = new TestScene())
		{
			scene.Click("SoundOnButton");
			Assert.True(AudioListener.pause);
			// Muting pauses the listener and saves -100. The buttons swap, and while muted a click
			// logs no sound.
			Assert.Equal(-100, PlayerPrefs.GetInt("soundVolume"));
			Assert.False(Active("SoundOnButton"));
			Assert.True(Active("SoundOffButton"));
			scene.Click("StartScreen/CoinShopButton");
			Assert.DoesNotContain("Sound:", scene.Output.ToString());

			scene.Click("SoundOffButton");
			Assert.False(AudioListener.pause);
			Assert.Equal(0, PlayerPrefs.GetInt("soundVolume"));
			Assert.True(Active("SoundOnButton"));
			Assert.False(Active("SoundOffButton"));
			// Unmuting saves 0, and click sounds are logged again.
			Assert.Contains("Sound: SoundClick", scene.Output.ToString());
		}
	}

	[Fact]
	public void SavedSoundChoiceIsAppliedAtStart()
	{
		string data;
		using (TestScene scene = new TestScene())
		{
			data = scene.DataPath;
			Assert.True(Active("SoundOnButton"));
			Assert.False(Active("SoundOffButton"));
			scene.Click("SoundOnButton");
		}
		// Reset between launches, so the zero volume checked below must come from the saved
		// choice.
		AudioListener.volume = 1;
		using (TestScene scene = new TestScene(data))
		{
			Assert.True(AudioListener.pause);
			Assert.Equal(0f, AudioListener.volume);
			Assert.False(Active("SoundOnButton"));
			Assert.True(Active("SoundOffButton"));
			scene.Click("StartButton");
			Assert.DoesNotContain("Sound:", scene.Output.ToString());
		}
	}

	[Fact]
	public void LanguageDialogSetsKoreanWithItsFonts()
	{
		using (TestScene scene = new TestScene())
		{
			scene.Click("SelectLanguageButton");
			Assert.True(TestScene.Shown(MyScreensEnum.SelectLanguageDialogBox));
			scene.Click("KoreanButton");
			Assert.False(TestScene.Shown(MyScreensEnum.SelectLanguageDialogBox));
			Assert.Equal("Korean", Localization.language);
			Assert.Equal("Korean", PlayerPrefs.GetString("language"));
			// Korean gives both button labels and dialog text their own fonts.
			Assert.Equal("Americano_bold_korean", FontOf("StartButton/Label"));
			Assert.Equal("HMKMG", FontOf("DailyFreeCoinDialogBox/Message"));
		}
	}

	[Fact]
	public void LanguageDialogBackToLatinIgnoresSecondTapAndCloseKeepsLanguage()
	{
		using (TestScene scene = new TestScene())
		{
			scene.Click("SelectLanguageButton");
			scene.Click("KoreanButton");
			scene.Click("SelectLanguageButton");
			// Captured while the dialog is open, so the Korean button can be tapped again after
			// the dialog has closed.
			GameObject korean = GameObject.Find("KoreanButton");
			scene.Click("EnglishButton");
			Assert.Equal("Broadway_latin", FontOf("StartButton/Label"));
			Assert.Equal("MICROSS", FontOf("DailyFreeCoinDialogBox/Message"));

			korean.SendMessage("OnClick");
			// The late tap plus one frame must leave English in place and the daily dialog shown.
			Engine.Frame();
			Assert.Equal("English", Localization.language);
			Assert.Equal("English", PlayerPrefs.GetString("language"));
			Assert.True(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));

			scene.Click("SelectLanguageButton");
			// Closing without a choice keeps the language and the dialog beneath.
			scene.Click("SelectLanguageDialogBox/CloseButton");
			Assert.False(TestScene.Shown(MyScreensEnum.SelectLanguageDialogBox));
			Assert.True(TestScene.Shown(MyScreensEnum.DailyFreeCoinDialogBox));
			Assert.Equal("English", Localization.language);
		}
	}
}
