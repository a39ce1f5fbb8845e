/*
 * Builds the game's scene in code, hands its root objects to Engine.Load, then turns each line
 * read from standard input into a click, a pause or a resume, followed by one Engine.Frame. Build
 * creates the objects and sets the public fields that point managers at each other. Screens and
 * dialog boxes are made inactive under "UI Root/Camera" and named as their MyScreensEnum value,
 * which is the name MyScreensLoader looks up. After each command Run prints the active children of
 * that camera and their labels, so the output shows the UI as the frame left it. When input ends,
 * Engine.Unload runs.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: makes the objects the game's scene holds, wires their public fields as the
/// scene does, loads them and runs the frames. Typed commands: "click <object path>", "pause",
/// "resume". After each it prints the screens and dialog boxes shown and their labels.
/// </summary>
public class Program {

	static void Main () {
		Engine.Load(Build());
		// "start" matches no command branch, so it only runs the first frame and prints the
		// opening UI.
		Run("start");
		// ReadLine gives null at end of input, which ends the loop; an empty line still runs a
		// frame.
		for(string command = Console.ReadLine(); command != null; command = Console.ReadLine()){
			Run(command.Trim());
		}
		Engine.Unload();
	}

	/// <summary>
	/// Every command, known or not, runs exactly one frame. An exception from the click or the
	/// frame is printed and the listing still follows, so one bad command does not end the session.
	/// </summary>
	static void Run (string command) {
		try{
			// The prefix is six characters including its space, so "click /UI
			// Root/Camera/StartScreen/StartButton" looks up "/UI
			// Root/Camera/StartScreen/StartButton".
			if(command.StartsWith("click ")){
				GameObject go = GameObject.Find(command.Substring(6).Trim());
				if(go == null){
					Console.WriteLine("Nothing to click at " + command.Substring(6));
				}else{
					// For the coin shop buttons this reaches the UIEventListener set up in Build,
					// which ignores the click when the button's UIButton is disabled.
					go.SendMessage("OnClick");
				}
			}else if(command == "pause" || command == "resume"){
				// "resume" passes false.
				Engine.Pause(command == "pause");
			}
			Engine.Frame();
		}catch(Exception e){
			Console.WriteLine(e);
		}
		// Looked up again after every command and outside the try, so the listing shows whatever
		// the frame changed.
		Transform camera = GameObject.Find("/UI Root/Camera").transform;
		for(int i = 0; i < camera.childCount; i++){
			Transform screen = camera.GetChild(i);
			// Only the screen's own active flag is checked, so hidden screens and dialog boxes
			// print nothing.
			if(screen.gameObject.activeSelf){
				Console.WriteLine("[" + screen.name + "]");
				foreach(UILabel label in screen.gameObject.GetComponentsInChildren<UILabel>()){
					// Disabled and empty labels are skipped, so a message box with no text yet
					// shows only its Close caption.
					if(label.enabled && !string.IsNullOrEmpty(label.text)){
						// A button's caption prints under the button's name, e.g. "
						// StartButton/Label: Start". Line breaks become " / " so that each label
						// stays on one line.
						Console.WriteLine("  " + label.transform.parent.name + "/" + label.name + ": " + label.text.Replace("\n", " / "));
					}
				}
			}
		}
	}

	/// <summary>
	/// The scene's root objects, screens and dialog boxes hidden.
	/// </summary>
	public static GameObject[] Build () {
		GameObject gameManager = new GameObject("GameManager");
		gameManager.AddComponent<MyGameManager>();

		MySoundManager soundManager = new GameObject("SoundManager").AddComponent<MySoundManager>();
		// Every public field of MySoundManager gets its own clip named after the field. This
		// requires all of them to be AudioClip fields, since SetValue throws on any other type.
		foreach(FieldInfo field in typeof(MySoundManager).GetFields()){
			field.SetValue(soundManager, new AudioClip { name = field.Name });
		}

		GameObject uiRoot = new GameObject("UI Root");
		// Screens and dialog boxes go directly under this Camera, and Run lists only its direct
		// children.
		GameObject camera = Add(uiRoot, "Camera");

		GameObject startScreen = Screen(camera, MyScreensEnum.StartScreen);
		Label(startScreen, "Title", "Food quiz").gameObject.AddComponent<MyLabel_Font_Title>();
		MyStartScreenManager start = startScreen.AddComponent<MyStartScreenManager>();
		start.ContinueButton = Button(startScreen, "ContinueButton", "Continue");
		start.StartButton = Button(startScreen, "StartButton", "Start");
		start.CoinShopButton = Button(startScreen, "CoinShopButton", "Coins");
		start.SoundOnButton = Button(startScreen, "SoundOnButton", "Sound on");
		start.SoundOffButton = Button(startScreen, "SoundOffButton", "Sound off");
		start.SelectLanguageButton = Button(startScreen, "SelectLanguageButton", "Language");
		start.MoreGamesButton = Button(startScreen, "MoreGamesButton", "More games");

		// Only the category screen's coin label is kept and later given to the video, Tapjoy and
		// Facebook managers; the play screen's label is left unwired.
		UILabel coinLabel = TopBar(Screen(camera, MyScreensEnum.ChooseCategoryScreen));
		TopBar(Screen(camera, MyScreensEnum.PlayScreen));

		GameObject inAppAdScreen = Screen(camera, MyScreensEnum.InAppAdScreen);
		GameObject scrollview = Add(inAppAdScreen, "Scrollview");
		scrollview.AddComponent<UIScrollBar>();
		Add(scrollview, "Grid").AddComponent<UIGrid>();
		MyInAppAdManager inAppAd = inAppAdScreen.AddComponent<MyInAppAdManager>();
		inAppAd.lbl_verifyInternet = Label(inAppAdScreen, "lbl_verifyInternet", "Please verify your internet connection").gameObject;
		inAppAd.lbl_loading = Label(inAppAdScreen, "lbl_loading", "Loading...").gameObject;
		inAppAd.BackButton = Button(inAppAdScreen, "BackButton", "Back");
		// The ad row template is a root object of its own, outside UI Root and not among the
		// returned roots. It has empty Order, Name and Description labels and an Icon texture.
		GameObject adRow = new GameObject("LblAdOrder");
		adRow.AddComponent<MyInAppAdButtonManager>();
		Label(adRow, "Order", "");
		Label(adRow, "Name", "");
		Label(adRow, "Description", "");
		Add(adRow, "Icon").AddComponent<UITexture>();
		inAppAd.LblAdOrder_Prefab = adRow;

		GameObject coinShop = Screen(camera, MyScreensEnum.CoinShopDialogBox);
		// The coin shop uses MyTopBarManager for its Back button only, so its CoinShopButton stays
		// null.
		coinShop.AddComponent<MyTopBarManager>().BackButton = Button(coinShop, "BackButton", "Back");
		// These three buttons get no manager field; their clicks are wired through UIEventListener
		// at the end of Build.
		GameObject videoButton = Button(coinShop, "VideoButton", "Watch a video");
		GameObject facebookButton = Button(coinShop, "FacebookShareButton", "Share on Facebook");
		GameObject offerWallButton = Button(coinShop, "OfferWallButton", "Free coins offers");

		GameObject dailyFreeCoin = Screen(camera, MyScreensEnum.DailyFreeCoinDialogBox);
		// The daily box's text is fixed here, e.g. "+N free coins today" with N taken from
		// COIN_FREE_PER_DAY; the plain message box starts empty.
		MessageDialogBox(dailyFreeCoin).UILabelMessage.text = "+" + MyGameConstants.COIN_FREE_PER_DAY + " free coins today";
		MessageDialogBox(Screen(camera, MyScreensEnum.MessageDialogBox));

		GameObject selectLanguage = Screen(camera, MyScreensEnum.SelectLanguageDialogBox);
		MySelectLanguageDialogBoxManager languages = selectLanguage.AddComponent<MySelectLanguageDialogBoxManager>();
		languages.CloseButton = Button(selectLanguage, "CloseButton", "Close");
		languages.SpanishButton = Button(selectLanguage, "SpanishButton", "Español");
		languages.EnglishButton = Button(selectLanguage, "EnglishButton", "English");
		languages.KoreanButton = Button(selectLanguage, "KoreanButton", "한국어");
		languages.PortugueseButton = Button(selectLanguage, "PortugueseButton", "Português");
		languages.FrenchButton = Button(selectLanguage, "FrenchButton", "Français");
		languages.ItalianButton = Button(selectLanguage, "ItalianButton", "Italiano");

		// The ad managers sit under this object, except AppLovinManager, which is made as a
		// separate root and returned on its own.
		GameObject ads = new GameObject("AdNetworkSelectManager");
		MyAdNetworkSelectManager adNetworkSelect = ads.AddComponent<MyAdNetworkSelectManager>();
		// The banner backdrop is under UI Root but not under Camera, so Run never lists it.
		adNetworkSelect.AdmobBannerBack = Add(uiRoot, "AdmobBannerBack");
		MyAdmobManager admob = Add(ads, "AdmobManager").AddComponent<MyAdmobManager>();
		MyFlurryManager flurry = Add(ads, "FlurryManager").AddComponent<MyFlurryManager>();
		MyTapjoyManager tapjoy = Add(ads, "TapjoyManager").AddComponent<MyTapjoyManager>();
		MyAppLovinManager appLovin = new GameObject("AppLovinManager").AddComponent<MyAppLovinManager>();
		MyAdColonyManager adColony = Add(ads, "AdColonyManager").AddComponent<MyAdColonyManager>();
		MyVungleManager vungle = Add(ads, "VungleManager").AddComponent<MyVungleManager>();
		MyVideoAdManager video = Add(ads, "VideoAdManager").AddComponent<MyVideoAdManager>();
		MyFacebookManager facebook = Add(ads, "FacebookManager").AddComponent<MyFacebookManager>();
		adNetworkSelect.AdmobManager = admob;
		adNetworkSelect.FlurryManager = flurry;
		adNetworkSelect.TapjoyManager = tapjoy;
		adNetworkSelect.AppLovinManager = appLovin;
		// The chained assignments give every listed manager the same object.
		flurry.AdNetworkSelectManager = tapjoy.AdNetworkSelectManager = appLovin.AdNetworkSelectManager = ads;
		flurry.VideoAdManager = tapjoy.VideoAdManager = appLovin.VideoAdManager = adColony.VideoAdManager = vungle.VideoAdManager = video;
		video.VungleManager = vungle;
		video.FlurryManager = flurry;
		video.AdColonyManager = adColony;
		video.TapjoyManager = tapjoy;
		video.AppLovinManager = appLovin;
		video.TopBarCoinLabel = tapjoy.TopBarCoinLabel = facebook.TopBarCoinLabel = coinLabel;
		facebook.FacebookAppShareButton = facebookButton.GetComponent<UIButton>();
		start.AppLovingManager = appLovin;

		// UIEventListener checks the button's UIButton before calling, so a disabled button blocks
		// these; the object passed in is unused.
		UIEventListener.Get(videoButton).onClick = go => video.ShowVideo();
		UIEventListener.Get(facebookButton).onClick = go => facebook.FacebookAppShareForCoins();
		UIEventListener.Get(offerWallButton).onClick = go => tapjoy.TapjoyOfferWall_OnClick();

		// Child objects are reached only through these roots.
		return new GameObject[] { gameManager, soundManager.gameObject, uiRoot, ads, appLovin.gameObject };
	}

	/// <summary>
	/// Setting transform.parent makes the new object's path the parent's path plus its name, which
	/// is what GameObject.Find in Run and the lookup in MyScreensLoader depend on.
	/// </summary>
	static GameObject Add (GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Screen (GameObject camera, MyScreensEnum screen) {
		GameObject go = Add(camera, screen.ToString());
		// Starts hidden, so nothing shows until MyScreensLoader opens it.
		go.SetActive(false);
		return go;
	}

	static UILabel Label (GameObject parent, string name, string text) {
		UILabel label = Add(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The UIButton sits on the button object itself, where UIEventListener looks for it, and the
	/// caption is a child named Label.
	/// </summary>
	static GameObject Button (GameObject parent, string name, string text) {
		GameObject button = Add(parent, name);
		button.AddComponent<UIButton>();
		Label(button, "Label", text).gameObject.AddComponent<MyLabel_Font_Other>();
		return button;
	}

	/// <summary>
	/// Returns the coin label so that Build can hand it on as TopBarCoinLabel.
	/// </summary>
	static UILabel TopBar (GameObject screen) {
		GameObject topBar = Add(screen, "TopBar");
		MyTopBarManager manager = topBar.AddComponent<MyTopBarManager>();
		manager.BackButton = Button(topBar, "BackButton", "Back");
		manager.CoinShopButton = Button(topBar, "CoinShopButton", "Coins");
		return Label(topBar, "CoinLabel", "");
	}

	/// <summary>
	/// Makes a Close button and an empty Message label, and returns the manager so the caller can
	/// set the message text.
	/// </summary>
	static MyMessageDialogBoxManager MessageDialogBox (GameObject dialogBox) {
		MyMessageDialogBoxManager manager = dialogBox.AddComponent<MyMessageDialogBoxManager>();
		manager.CloseButton = Button(dialogBox, "CloseButton", "Close");
		manager.UILabelMessage = Label(dialogBox, "Message", "");
		manager.UILabelMessage.gameObject.AddComponent<MyLabel_Font_Message>();
		return manager;
	}
}
