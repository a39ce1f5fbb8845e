/*
 * Drives the game's UI components through TestScene, each test inside a using block so the scene
 * is torn down afterwards. Helpers build components on fresh GameObjects under the UI camera and
 * give each widget a named child, so tests can click or find it by a path such as "Hint/Ok". Tests
 * then set properties or click, and assert on widget state and on which screens TestScene reports
 * as shown. Several tests check that a dialog reports closing only once per showing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using H = MyHintEnum;
using O = MyOptionStatesEnum;
using S = MyScreensEnum;

public class ComponentTests
{
	static GameObject Cam => GameObject.Find("/UI Root/Camera");
	static MyScreensLoader Loader => GameObject.Find("GameManager").GetComponent<MyScreensLoader>();
	static bool On(S screen) => TestScene.Shown(screen);

	/// <summary>
	/// Creates an empty child of parent; the name matters because tests later find and click
	/// objects by path.
	/// </summary>
	static GameObject Go(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(GameObject parent, string name) where T : Component => Go(parent, name).AddComponent<T>();

	/// <summary>
	/// Builds a hint dialog from bare widgets, with one named child per icon, label and button.
	/// Each bool the dialog reports is appended to said, so tests can count the results and check
	/// their order. The box goes under the camera only after every field is set.
	/// </summary>
	static MyHintDialogBoxManager Hint(List<bool> said)
	{
		GameObject box = new GameObject("Hint");
		MyHintDialogBoxManager hint = box.AddComponent<MyHintDialogBoxManager>();
		hint.SolveHintIcon = Add<UISprite>(box, "A");
		hint.ShowLetterHintIcon = Add<UISprite>(box, "B");
		hint.RemoveLetterHintIcon = Add<UISprite>(box, "C");
		hint.UILabelTitle = Add<UILabel>(box, "Title");
		hint.UILabelMessage = Add<UILabel>(box, "Message");
		hint.OkButton = Add<UIButton>(box, "Ok").gameObject;
		hint.CancelButton = Add<UIButton>(box, "Cancel").gameObject;
		hint.dialogBoxDelegate = said.Add;
		box.transform.parent = Cam.transform;
		return hint;
	}

	[Fact]
	public void HintDialogShowsItsHintAndClosesOncePerShowing()
	{
		using (TestScene scene = new TestScene())
		{
			List<bool> said = new List<bool>();
			scene.Click("StartButton");
			MyHintDialogBoxManager hint = Hint(said);
			foreach (H type in Enum.GetValues(typeof(H)))
			{
				hint.HintType = type;
				// Each hint type enables only the icon at its own int value: 0 for solve, 1 for
				// show letter, 2 for remove letter.
				Assert.Equal(new[] { (int)type == 0, (int)type == 1, (int)type == 2 }, new[] { hint.SolveHintIcon.enabled, hint.ShowLetterHintIcon.enabled, hint.RemoveLetterHintIcon.enabled });
			}
			hint.TitleText = "Pista";
			hint.MessageText = "Una letra";
			Assert.Equal(new[] { "Pista", "Una letra" }, new[] { hint.UILabelTitle.text, hint.UILabelMessage.text });
			// An extra go-back would show the start screen.
			foreach (string button in new[] { "Hint/Ok", "Hint/Cancel" })
			{
				// Within one showing, the button is clicked twice and then Ok; only the first
				// click may close the dialog and report, so Ok after Cancel adds nothing.
				Loader.OpenDialogBox(S.CoinShopDialogBox);
				scene.Click(button);
				scene.Click(button);
				scene.Click("Hint/Ok");
				Assert.True(!On(S.CoinShopDialogBox) && On(S.ChooseCategoryScreen));
				// Turning the box off and on readies it for the next showing.
				hint.gameObject.SetActive(false);
				hint.gameObject.SetActive(true);
			}
			// One report per showing: true from Ok, then false from Cancel.
			Assert.Equal(new[] { true, false }, said);
		}
	}

	[Fact]
	public void MessageDialogShowsItsTextAndClosesOnce()
	{
		using (TestScene scene = new TestScene())
		{
			int closed = 0;
			scene.Click("StartButton");
			Loader.OpenToastMessage("Sin red");
			Assert.Equal("Sin red", TestScene.Find<UILabel>("MessageDialogBox/Message").text);
			MyMessageDialogBoxManager box = TestScene.Find<MyMessageDialogBoxManager>("MessageDialogBox");
			box.dialogBoxDelegate = () => closed++;
			scene.Click("MessageDialogBox/CloseButton");
			// A second close in the same showing, sent straight to the button, must not count
			// again.
			box.CloseButton.SendMessage("OnClick");
			Assert.True(!On(S.MessageDialogBox) && On(S.ChooseCategoryScreen));
			Loader.OpenToastMessage("Otra vez");
			scene.Click("MessageDialogBox/CloseButton");
			Assert.False(On(S.MessageDialogBox));
			// One count per showing: reopening the toast rearms the close without toggling the
			// box, and the delegate set earlier stays in place.
			Assert.Equal(2, closed);
		}
	}

	[Fact]
	public void StageButtonShowsTextProgressAndSolvedIcon()
	{
		using (new TestScene())
		{
			GameObject go = Go(Cam, "Stage");
			// Only progressBarText and checkLockImage are assigned. The asserts show that the
			// manager writes to the children named "Label" and "Bar" by itself.
			MyStageButtonManager stage = go.AddComponent<MyStageButtonManager>();
			UILabel label = Add<UILabel>(go, "Label");
			UISlider bar = Add<UISlider>(go, "Bar");
			stage.progressBarText = Add<UILabel>(bar.gameObject, "Text");
			stage.checkLockImage = Add<UISprite>(go, "Check");
			stage.StageProgressValue = 0.75f;
			stage.StageProgressBarText = "3/4";
			stage.Solved = true;
			stage.StageText = "Etapa 2";
			Assert.Equal(new[] { "Etapa 2", "3/4" }, new[] { label.text, stage.progressBarText.text });
			Assert.True(bar.value == 0.75f && stage.checkLockImage.enabled);
			stage.Solved = false;
			Assert.False(stage.checkLockImage.enabled);
		}
	}

	/// <summary>
	/// The check sprite sits on the root, and the text and picture are children named "Label" and
	/// "Image". The image-check test also uses this as its prefab.
	/// </summary>
	static MyLevelButtonManager Level(GameObject go)
	{
		MyLevelButtonManager level = go.AddComponent<MyLevelButtonManager>();
		level.checkImage = go.AddComponent<UISprite>();
		Add<UILabel>(go, "Label");
		Add<UITexture>(go, "Image");
		return level;
	}

	[Fact]
	public void LevelButtonShowsTextCheckAndImageInItsAspect()
	{
		using (new TestScene())
		{
			MyLevelButtonManager level = Level(Go(Cam, "Level"));
			UITexture image = TestScene.Find<UITexture>("Level/Image");
			level.LevelText = "3";
			level.IsSolvedLevel = true;
			level.Image = "Category1/asado";
			Assert.Equal("3", TestScene.Find<UILabel>("Level/Label").text);
			Assert.True(level.checkImage.enabled && image.mainTexture.name == "asado");
			level.IsSolvedLevel = false;
			Assert.False(level.checkImage.enabled);
			image.height = 50;
			image.width = 99;
			level.Image = "Category1/empanada";
			// The widget's longer side keeps its length and the other side follows the texture's
			// shape. Here 99x50 becomes 99x49 for a wide picture; below, 51x49 becomes 25x51 for a
			// tall one.
			Assert.Equal(new[] { 99, 49 }, new[] { image.width, image.height });
			image.width = 51;
			level.Image = "Category1/dulcedeleche";
			Assert.Equal(new[] { 25, 51 }, new[] { image.width, image.height });
			// The category's own folder comes first.
			string folder = AppDomain.CurrentDomain.BaseDirectory + "/Resources/Textures/category7";
			Directory.CreateDirectory(folder + "/Category1");
			try
			{
				// The copy is really empanada, so its 128-pixel width shows which of the two asado
				// files was loaded.
				File.Copy(folder + "/../general/Category1/empanada.png", folder + "/Category1/asado.png");
				level.Category = 7;
				level.Image = "Category1/asado";
				Assert.Equal(128, image.mainTexture.width);
			}
			finally
			{
				// The folder is removed even on failure, so other tests find only the general
				// textures.
				Directory.Delete(folder, true);
			}
		}
	}

	[Fact]
	public void LetterButtonChangesStateMovesPopsUpAndResets()
	{
		using (new TestScene())
		{
			Loader.OpenSpecificScreen(S.PlayScreen);
			GameObject play = GameObject.Find("/UI Root/Camera/PlayScreen");
			GameObject slots = Go(play, "Slots");
			slots.transform.localPosition = new Vector3(0, -100, 0);
			Go(slots, "Slot2").transform.localPosition = new Vector3(40, 0, 0);
			UIButton button = Add<UIButton>(play, "Letter");
			MyOptionButton letter = button.gameObject.AddComponent<MyOptionButton>();
			button.gameObject.SetActive(false);
			letter.state = O.HINT_SHOW_LETTER;
			Assert.True(letter.gameObject.activeSelf && !button.isEnabled && !letter.isSELECTED() && !letter.isNONSELECTED());
			letter.state = O.SELECTED;
			Assert.True(button.isEnabled && letter.isSELECTED() && !letter.isNONSELECTED());
			letter.destinationWhenMove = "Slot2";
			// Checked right away, so the letter must land on Slot2, at world (40, -100, 0),
			// without waiting for frames.
			letter.Move(0.3f);
			Assert.Equal(new Vector3(40, -100, 0), letter.transform.position);
			letter.state = O.HINT_REMOVE_LETTER;
			// Removing a letter by hint shrinks it to zero scale; Popup restores unit scale.
			Assert.Equal(Vector3.zero, letter.transform.localScale);
			letter.Popup(0.2f, 0.1f);
			Assert.Equal(new Vector3(1, 1, 1), letter.transform.localScale);

			letter.id = letter.text = "A";
			letter.state = O.HINT_SHOW_LETTER;
			// reset clears id, text and destination and leaves the button NONSELECTED but
			// disabled. Assigning NONSELECTED below instead enables it and reactivates the object.
			letter.reset();
			Assert.True(letter.isNONSELECTED() && !button.isEnabled);
			Assert.Equal(new[] { "", "", "" }, new[] { letter.id, letter.text, letter.destinationWhenMove });
			letter.gameObject.SetActive(false);
			letter.state = O.NONSELECTED;
			Assert.True(letter.gameObject.activeSelf && button.isEnabled);
		}
	}

	[Fact]
	public void ImageCheckScreenListsCategoryOneQuestionsOnce()
	{
		using (new TestScene())
		{
			GameObject screen = new GameObject("Check");
			PruebaImagenes check = screen.AddComponent<PruebaImagenes>();
			check.LevelButtonWithImage_Prefab = Level(new GameObject("Level")).gameObject;
			Transform grid = (check.Grid_PruebaImage = Add<UIGrid>(screen, "Grid").gameObject).transform;
			UIScrollBar scroll = Add<UIScrollBar>(screen, "Scroll");
			check.Scroll_PruebaImage = scroll.gameObject;
			scroll.value = 1;
			// The grid's children must be exactly the four category-one questions, in order, each
			// named by its id and showing its picture.
			void Listed() => Assert.Equal("6001question asado 6002question empanada 6003question dulcedeleche 6004question alfajor", string.Join(" ",
				Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name + " " + grid.GetChild(i).gameObject.GetComponentInChildren<UITexture>().mainTexture.name)));
			screen.transform.parent = Cam.transform;
			Listed();
			// Disabling and re-enabling the screen must not add a second copy of the list.
			screen.SetActive(false);
			screen.SetActive(true);
			Listed();
			// After a stray child is added and the engine resumes from pause, the grid is rebuilt
			// to the four questions alone and the scroll bar goes from 1 to 0.
			Go(grid.gameObject, "Stray");
			Engine.Pause(false);
			Listed();
			Assert.Equal(0, scroll.value);
		}
	}

	[Fact]
	public void CategoryNamesAreLocalizedWithArgentinaForOthers()
	{
		using (new TestScene())
		{
			// Indices 0 to 8: 0, 1 and 8 all give Argentina, and 2 to 7 give the other countries
			// in order.
			Assert.Equal("Argentina Argentina Colombia Chile Ecuador España México Perú Argentina",
				string.Join(" ", Enumerable.Range(0, 9).Select(MyGameConstants.GetCategoryName)));
		}
	}
}
