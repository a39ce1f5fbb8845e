using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdTests
{
	const string Fl = "flurry shows ";
	const string Grid = "/UI Root/Camera/InAppAdScreen/Scrollview/Grid";

	/// <summary>
	/// Regex.Escape makes the text literal, so this counts plain occurrences; for example, Count(s,
	/// Fl) counts every flurry show printed so far.
	/// </summary>
	static int Count(TestScene s, string text) => Regex.Matches(s.Output.ToString(), Regex.Escape(text)).Count;
	/// <summary>
	/// Joins group 1 of every match, in printed order, with spaces; for example, "(\w+) shows" over
	/// "flurry shows x" then "admob shows y" gives "flurry admob", and no match gives "".
	/// </summary>
	static string Said(TestScene s, string pattern) => string.Join(" ", Regex.Matches(s.Output.ToString(), pattern).Cast<Match>().Select(m => m.Groups[1]));
	/// <summary>
	/// GameObject.Find skips inactive objects, so this needs the More Games grid to be showing.
	/// </summary>
	static Transform Row(int i) => GameObject.Find(Grid).transform.GetChild(i);
	static int Rows => GameObject.Find(Grid).transform.childCount;
	/// <summary>
	/// The first UITexture among the row's active objects; its mainTexture can be null, as one test
	/// expects.
	/// </summary>
	static Texture Icon(int i) => Row(i).gameObject.GetComponentInChildren<UITexture>().mainTexture;
	static string Size(int i) => Icon(i).width + "x" + Icon(i).height;
	static bool Active(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// A blank picture of a known size; Texture2D.FromPNG reads only the size from its header, so
	/// tests plant it as a file and then compare widths or bytes.
	/// </summary>
	static byte[] Png(int w, int h) => new Texture2D(w, h, TextureFormat.RGB24, false).EncodeToPNG();
	/// <summary>
	/// The local height of AdmobBannerBack, which the banner tests expect to rise with a banner and
	/// to stay at 0 without one.
	/// </summary>
	static float BackY => GameObject.Find("/UI Root/AdmobBannerBack").transform.localPosition.y;
	static MyAdNetworkSelectManager Ads => TestScene.Find<MyAdNetworkSelectManager>("AdNetworkSelectManager");
	static MyVideoAdManager Video => TestScene.Find<MyVideoAdManager>("VideoAdManager");
	/// <summary>
	/// A fresh, unique folder that is not created here; assigning it to
	/// Application.persistentDataPath creates it.
	/// </summary>
	static string NewPath() => Path.Combine(Path.GetTempPath(), "quiz-tests", Guid.NewGuid().ToString());
	static int Coin => MyPlayerPrefsManager.loadCoin();
	static int Played => MyPlayerPrefsManager.loadVideoPlayTimes();
	static string Label => TestScene.Find<UILabel>("TopBar/CoinLabel").text;
	/// <summary>
	/// Tests call this after the scene is built, to change which networks have ads for the calls
	/// that follow.
	/// </summary>
	static void Fill(string ads) => Environment.SetEnvironmentVariable("AD_NETWORKS_WITH_ADS", ads);

	static void OpenShop(TestScene s)
	{
		s.Click("StartButton");
		s.Click("TopBar/CoinShopButton");
	}

	/// <summary>
	/// The tests expect the daily free-coin dialog to be open at start, so it is closed before More
	/// Games is opened.
	/// </summary>
	static void MoreGames(TestScene s)
	{
		s.Click("DailyFreeCoinDialogBox/CloseButton");
		s.Click("MoreGamesButton");
	}

	// A scene with the server stand-in running and the network reachable.
	static void Served(string data, string ads, Action<TestScene, GameServer> test)
	{
		// Reachability is a process-wide static, so it is saved here and put back in the finally
		// block.
		NetworkReachability was = Application.internetReachability;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Port 0 lets the system pick a free port; server.Port is the one actually bound, and it
		// goes into the scene's server address.
		GameServer server = GameServer.Start(0);
		try
		{
			using (TestScene s = new TestScene(data, ads, "http://127.0.0.1:" + server.Port)) test(s, server);
		}
		finally { server.Stop(); Application.internetReachability = was; }
	}

	[Fact]
	public void MoreGamesListsTheServersAppsAndOpensOne()
	{
		Served(null, null, (s, server) =>
		{
			MoreGames(s);
			Assert.False(Active("lbl_loading") || Active("lbl_verifyInternet"));
			Assert.Equal(new[] { "7000", "7001" }, new[] { Row(0).name, Row(1).name });
			// GetComponentsInChildren walks the grid depth first, so the first five labels are the
			// number, name and description of row 0, then the number and name of row 1.
			Assert.Equal(new[] { "1", "Food Memory", "Match pairs of dishes.\nThree levels of play.", "2", "Spice Sort" },
				GameObject.Find(Grid).GetComponentsInChildren<UILabel>().Select(l => l.text).Take(5));
			Assert.Equal("64x64 128x64", Size(0) + " " + Size(1));
			s.Click(Grid + "/7001");
			Assert.Contains("Opening http://example.com/app2", s.Output.ToString());
		});
	}

	[Fact]
	public void MoreGamesIconsAreSavedThenReadFromTheDataFolder()
	{
		Served(null, null, (s, server) =>
		{
			MoreGames(s);
			string saved = Path.Combine(s.DataPath, "app1.png");
			// Icons fetched from the server are saved as app1.png and app2.png in the data folder.
			Assert.True(File.Exists(saved) && File.Exists(Path.Combine(s.DataPath, "app2.png")));
			// Another picture in the saved file: shown again, the file is read, not downloaded over.
			File.WriteAllBytes(saved, Png(5, 7));
			s.Click("InAppAdScreen/BackButton");
			s.Click("MoreGamesButton");
			// The 5x7 picture is shown and the file's bytes are unchanged, so the second showing
			// read the saved file rather than downloading it again.
			Assert.Equal("5x7", Size(0));
			Assert.Equal(Png(5, 7), File.ReadAllBytes(saved));
		});
	}

	[Fact]
	public void MoreGamesIconsOutsideTheDataFolderAreNotReadOrWritten()
	{
		string root = NewPath();
		Directory.CreateDirectory(root + "/icons");
		Directory.CreateDirectory(root + "/data2");
		// A readable 5x7 picture is planted in the sibling folder, so a null icon below shows that
		// the file was not read.
		File.WriteAllBytes(root + "/data2/app1.png", Png(5, 7));
		Served(root + "/data", null, (s, server) =>
		{
			MoreGames(s);
			MyInAppAdButtonManager row = Row(0).gameObject.GetComponent<MyInAppAdButtonManager>();
			// Setting appIcon changes the shown icon straight away. A path leaving the data folder
			// keeps the old 64-wide icon and writes nothing into icons.
			row.appIcon = "../icons/app1.png";
			Assert.Equal(64, Icon(0).width);
			Assert.False(File.Exists(root + "/icons/app1.png"));
			// A sibling whose name starts with the data folder's name is outside too.
			row.appIcon = "../data2/app1.png";
			Assert.Null(Icon(0));
		});
	}

	[Fact]
	public void MoreGamesOfflineAsksToVerifyAndRebuildsWithoutDoubling()
	{
		Served(null, null, (s, server) =>
		{
			Application.internetReachability = NetworkReachability.NotReachable;
			MoreGames(s);
			// The network is offline before More Games opens, so no rows are built and the
			// verify-internet label shows.
			Assert.True(Active("lbl_verifyInternet") && Rows == 0);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// Engine.Pause(false) broadcasts OnApplicationPause(false), the resume. Two resumes in
			// a row still leave two rows, so the list is rebuilt rather than appended.
			Engine.Pause(false);
			Engine.Pause(false);
			Assert.True(Rows == 2 && !Active("lbl_verifyInternet"));
			s.Click("InAppAdScreen/BackButton");
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen) && !TestScene.Shown(MyScreensEnum.InAppAdScreen));
			s.Click("MoreGamesButton");
			Assert.Equal(2, Rows);
			// With the server stopped, the next resume gets a failed download: the rows are
			// cleared, the verify label shows and the loading label is hidden.
			server.Stop();
			Engine.Pause(false);
			Assert.True(Rows == 0 && Active("lbl_verifyInternet") && !Active("lbl_loading"));
		});
	}

	[Fact]
	public void BannerIsShownThroughTheServersNetworkAboveTheRaisedBack()
	{
		Served(null, "admob", (s, server) =>
		{
			// With the server reachable and AdMob filled, a single 320x50 banner is shown at
			// start, the back is raised 72, and the server's choice for interstitials is flurry.
			Assert.Equal(1, Count(s, "admob shows a 320x50 banner"));
			Assert.Equal(72f, BackY);
			Assert.Equal("flurry", Ads.SelectedAdNetworkForInterstitial);
		});
		// A reply without the separator counts as no reply.
		string reply = AppDomain.CurrentDomain.BaseDirectory + "/www/select_ad_network_v2.php", was = File.ReadAllText(reply);
		File.WriteAllText(reply, "Error");
		try
		{
			// Without a usable reply, the interstitial network is inmobi, as in a scene with no
			// server, and the banner still shows once through AdMob.
			Served(null, "admob", (s, server) => Assert.Equal(new[] { "1", "inmobi" }, new[] { Count(s, "admob shows a").ToString(), Ads.SelectedAdNetworkForInterstitial }));
		}
		finally { File.WriteAllText(reply, was); }
	}

	// Banner sizes shown (at start, then by ReloadBanner) and the rise of AdmobBannerBack.
	static string Banner(int width, int height, float dpi)
	{
		// Screen size and dpi are global statics read by every scene, so they are saved here and
		// restored in the finally block.
		int w = Screen.width, h = Screen.height;
		float d = Screen.dpi;
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		try
		{
			using (TestScene s = new TestScene(adsFilled: "admob"))
			{
				Ads.ReloadBanner();
				// Said collects the size from the banner shown at start and the one from
				// ReloadBanner, then the rise is added, rounded to three places; for example,
				// "320x50 320x50 72".
				return Said(s, @"shows a (\S+)") + " " + Math.Round(BackY, 3);
			}
		}
		finally { Screen.width = w; Screen.height = h; Screen.dpi = d; }
	}

	[Fact]
	public void BannerSizeAndRaiseFollowScreenWidthAndDensityBucket()
	{
		// The same 1080-wide screen gives 320x50 with a rise of 72 at dpi 326 but 105 at dpi 700,
		// so the rise follows density and not only banner size. A dpi of 300 gives 468x60 with
		// 57.6, a 1536-wide screen gives 728x90 with 108, and dpi 0 shows no banner, leaving " 0".
		Assert.Equal("320x50 320x50 72", Banner(1080, 1920, 326));
		Assert.Equal("468x60 468x60 57.6", Banner(1080, 1920, 300));
		Assert.Equal("728x90 728x90 108", Banner(1536, 1536, 320));
		Assert.Equal("320x50 320x50 105", Banner(1080, 1920, 700));
		Assert.Equal(" 0", Banner(1080, 1920, 0));
	}

	[Fact]
	public void BannerFallsBackUpToTheCapAndReloads()
	{
		using (TestScene s = new TestScene(adsFilled: "flurry"))
		{
			// Only flurry has ads, so each of nine fallbacks from AdMob shows flurry. The two
			// extra calls add only one more, so ten fallbacks is the cap.
			for (int i = 0; i < 9; i++) Ads.ShowBanner_TryAnother("admob");
			int capped = Count(s, Fl);
			Ads.ShowBanner_TryAnother("admob");
			Ads.ShowBanner_TryAnother("admob");
			Assert.Equal(new[] { 9, 10 }, new[] { capped, Count(s, Fl) });
			Fill("admob");
			Ads.ShowBanner_TryAnother("admob");
			// Once AdMob has ads, a fallback to it removes the old banner once and shows one
			// 320x50 AdMob banner.
			Assert.Equal(new[] { 1, 1 }, new[] { Count(s, "DestroyBanner"), Count(s, "admob shows a 320x50 banner") });
			Ads.SelectedAdNetworkForBanner = "other";
			Ads.ReloadBanner();
			Fill("admob flurry");
			Ads.SelectedAdNetworkForBanner = "flurry";
			Ads.ReloadBanner();
			Ads.SelectedAdNetworkForBanner = "none";
			Ads.ReloadBanner();
			// A new AdMob banner replaces the old one; with no size, none is fetched.
			Ads.SelectedBannerSize = MyBannerSizeEnum.Empty;
			Ads.ShowBanner_TryAnother("flurry");
			// These counts cover the whole test, so after the earlier check the reloads and the
			// final call add two DestroyBanner lines, one flurry banner and one AdMob banner.
			Assert.Equal(new[] { 3, 11, 2, 2 }, new[] { Count(s, "DestroyBanner"), Count(s, Fl), Count(s, "admob shows"), Count(s, "admob removes a 320x50 banner") });
		}
	}

	[Fact]
	public void AdFreePlayerGetsNoBannerAndNoInterstitial()
	{
		string path = NewPath();
		// The data folder is set and adFree is saved before the scene is built, so the scene
		// starts as an ad-free player.
		Application.persistentDataPath = path;
		PlayerPrefs.SetInt("adFree", 1);
		using (TestScene s = new TestScene(path, "admob flurry applovin"))
		{
			Ads.ShowInterstitial();
			Assert.Equal(MyBannerSizeEnum.Empty, Ads.SelectedBannerSize);
			Assert.Equal(0f, BackY);
			// No banner size is chosen, the back stays at 0, and no network prints a show for the
			// banner or for the explicit interstitial.
			Assert.DoesNotContain(" shows ", s.Output.ToString());
		}
	}

	[Fact]
	public void InterstitialGoesThroughTheChosenNetwork()
	{
		Served(null, "flurry", (s, server) =>
		{
			Ads.ShowInterstitial();
			Assert.Equal(1, Count(s, Fl + MyGameConstants.FLURRY_ID_INTERSTITIAL));
		});
		using (TestScene s = new TestScene(adsFilled: "admob flurry applovin"))
		{
			Assert.Equal("inmobi", Ads.SelectedAdNetworkForInterstitial);
			// Clearing the output drops the banner lines from startup, so Said sees only the
			// interstitials shown in the loop.
			s.Output.GetStringBuilder().Clear();
			foreach (string network in new[] { "inmobi", "admob", "applovin", "none" })
			{
				Ads.SelectedAdNetworkForInterstitial = network;
				Ads.ShowInterstitial();
			}
			// inmobi is not among the filled networks, so its turn prints flurry; "none" prints
			// nothing, which gives three names for four calls.
			Assert.Equal("flurry admob applovin", Said(s, @"(\w+) shows"));
		}
	}

	[Fact]
	public void InterstitialFallsBackInOrderUpToTheCap()
	{
		foreach (string shown in new[] { "tapjoy shows InterstitialPlacement", "applovin shows an interstitial" })
		{
			using (TestScene s = new TestScene(adsFilled: shown.Split(' ')[0]))
			{
				s.Output.GetStringBuilder().Clear();
				Ads.ShowInterstitial();
				// With only tapjoy or only applovin filled, the interstitial still falls back
				// until it reaches that network's own show.
				Assert.Equal(shown, Said(s, "(.+ shows .+)"));
			}
		}
		using (TestScene s = new TestScene(adsFilled: "flurry"))
		{
			for (int i = 0; i < 13; i++) Ads.ShowInterstitial_TryAnother("applovin");
			int capped = Count(s, Fl);
			Ads.ShowInterstitial_TryAnother("applovin");
			Ads.ShowInterstitial_TryAnother("applovin");
			// Thirteen fallbacks give thirteen flurry interstitials and two more add one, so the
			// interstitial cap is fourteen, above the banner's ten.
			Assert.Equal(new[] { 13, 14 }, new[] { capped, Count(s, Fl) });
		}
	}

	[Fact]
	public void VideoButtonPaysCoinsAndUpdatesTheTopBar()
	{
		using (TestScene s = new TestScene(adsFilled: "adcolony"))
		{
			OpenShop(s);
			s.Click("VideoButton");
			// A video pays 30 coins: from 1030 at start to 1060, with the day's play count at 1.
			Assert.Equal(new[] { 1, 1060, 1 }, new[] { Count(s, "adcolony shows a rewarded video"), Coin, Played });
			Assert.Equal("1060", Label);
		}
	}

	[Fact]
	public void VideoFallsBackInOrderThenSaysTryTomorrow()
	{
		string[] networks = { "adcolony", "applovin", "flurry", "tapjoy", "vungle", null };
		for (int i = 0; i < networks.Length; i++)
		{
			// Each pass fills the networks from index i onward; for example, i = 2 gives "flurry
			// tapjoy vungle ", so flurry is expected to show. i = 5 leaves only the null, so
			// nothing shows, no coins are paid and the try-tomorrow message appears.
			using (TestScene s = new TestScene(adsFilled: string.Join(" ", networks, i, networks.Length - i)))
			{
				s.Output.GetStringBuilder().Clear();
				Video.ShowVideo();
				// Engine.Frame runs the answers queued for the next frame, so the reward is
				// checked only after it.
				Engine.Frame();
				bool none = networks[i] == null;
				Assert.Equal(networks[i] ?? "", Said(s, @"(\w+) shows"));
				Assert.Equal(none ? 1030 : 1060, Coin);
				Assert.Equal(none, TestScene.Shown(MyScreensEnum.MessageDialogBox));
				if (none) Assert.Equal(Localization.Get("AdColonyTryTomorrow"), TestScene.Find<UILabel>("MessageDialogBox/Message").text);
			}
		}
		// Before Tapjoy connects, its video and interstitial go to the next network.
		using (TestScene s = new TestScene(adsFilled: "applovin vungle"))
		{
			MyTapjoyManager tapjoy = TestScene.Find<MyTapjoyManager>("TapjoyManager");
			// Null placements stand for a Tapjoy that has not connected; the interstitial then
			// goes to applovin and the video to vungle, in call order.
			tapjoy.Placement_Video = tapjoy.Placement_Interstitial = null;
			s.Output.GetStringBuilder().Clear();
			tapjoy.ShowInterstitial();
			tapjoy.PlayVideo();
			Engine.Frame();
			Assert.Equal("applovin vungle", Said(s, @"(\w+) shows"));
		}
	}

	[Fact]
	public void VideoIsLimitedToFiveADayAndAFutureDateRefuses()
	{
		using (TestScene s = new TestScene(adsFilled: "adcolony"))
		{
			// The first eight characters of this format are the date, so the comparison below
			// ignores the 12-hour time.
			Func<int, string> day = d => DateTime.Now.AddDays(d).ToString("MM-dd-yy hh:mm:ss", CultureInfo.InvariantCulture);
			PlayerPrefs.SetString("lastVideoDateTime", day(0));
			PlayerPrefs.SetInt("videoPlayTimes", 4);
			Video.ShowVideo();
			Video.ShowVideo();
			// Four plays already today: the first call plays the fifth, and the second is refused
			// with a message dialog.
			Assert.Equal(new[] { 1, 5 }, new[] { Count(s, "adcolony shows"), Played });
			Assert.True(TestScene.Shown(MyScreensEnum.MessageDialogBox));
			PlayerPrefs.SetString("lastVideoDateTime", day(-1));
			Video.ShowVideo();
			// A date from yesterday resets the count, so the video plays and the count restarts at
			// 1.
			Assert.Equal(new[] { 2, 1 }, new[] { Count(s, "adcolony shows"), Played });
			PlayerPrefs.SetString("lastVideoDateTime", day(1));
			Video.ShowVideo();
			Assert.StartsWith(day(0).Substring(0, 8), MyPlayerPrefsManager.loadLastVideoDateTime());
			int refused = Count(s, "adcolony shows");
			Video.ShowVideo();
			// A future date is refused once and replaced by today; the next call plays, and 1030
			// plus three rewards of 30 gives 1120.
			Assert.Equal(new[] { 2, 3, 1120 }, new[] { refused, Count(s, "adcolony shows"), Coin });
		}
	}

	[Fact]
	public void ShareGivesCoinsOnceAndPostsTheScreenshot()
	{
		using (TestScene s = new TestScene())
		{
			// From a cold start the screenshot is posted, with no feed.
			TestScene.Find<MyFacebookManager>("FacebookManager").FacebookAppShareScreenshot();
			Assert.Contains("Facebook POST me/photos: InteractiveConsole.png, " + Png(1080, 1920).Length + " bytes", s.Output.ToString());
			// Facebook is set back to uninitialized and logged out so that the share button goes
			// through a fresh start.
			FB.IsInitialized = FB.IsLoggedIn = false;
			OpenShop(s);
			// A cancelled feed gives nothing.
			FB.cancelFeed = true;
			s.Click("FacebookShareButton");
			Assert.True(Coin == 1030 && TestScene.Find<UIButton>("FacebookShareButton").isEnabled);
			FB.cancelFeed = false;
			s.Click("FacebookShareButton");
			s.Click("FacebookShareButton");
			// Across the three clicks, two feeds are shown and a single reward of 250 coins is
			// paid (1030 to 1280); the shared flag is saved as 1.
			Assert.Equal(new[] { 2, 1280, 1 }, new[] { Count(s, "Facebook feed"), Coin, PlayerPrefs.GetInt("ifSharedAppUsingFacebook") });
			Assert.False(TestScene.Find<UIButton>("FacebookShareButton").isEnabled);
			Assert.Equal("1280", Label);
		}
	}

	[Fact]
	public void OfferNetworkNoticeEarnedCoinsAndOfferWall()
	{
		using (TestScene s = new TestScene(adsFilled: "tapjoy", tapjoyCurrency: "40"))
		{
			MyTapjoyManager tapjoy = TestScene.Find<MyTapjoyManager>("TapjoyManager");
			OpenShop(s);
			// A first launch: Tapjoy answers after the scene has started, so the earned coins add to the starting and daily coins.
			Assert.Equal(new[] { "1070", "1070" }, new[] { Coin.ToString(), Label });
			s.Click("OfferWallButton");
			Assert.Equal(1, Count(s, "tapjoy shows the offer wall"));
			Environment.SetEnvironmentVariable("TAPJOY_CURRENCY", "100");
			tapjoy.TapjoyReceiveEarnedMoney();
			tapjoy.TapjoyReceiveEarnedMoney();
			// Raising the total to 100 raises the label by 60, the difference from 40, and the
			// second receive adds nothing.
			Assert.Equal("1130", Label);
			// Off and on again: each handler still listens once.
			tapjoy.gameObject.SetActive(false);
			tapjoy.gameObject.SetActive(true);
			Environment.SetEnvironmentVariable("TAPJOY_CURRENCY", "150");
			tapjoy.TapjoyReceiveEarnedMoney();
			// After the object is turned off and on, a total of 150 pays 50 just once, and the
			// notice has still shown only once.
			Assert.Equal(1180, Coin);
			Assert.Equal(1, Count(s, "tapjoy shows NoticePlacement"));
		}
	}
}
