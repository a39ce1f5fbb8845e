using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one screen at a time, with dialog boxes over it. Screens and dialog boxes are the objects
/// under "UI Root/Camera" named as their MyScreensEnum value.
/// </summary>
public class MyScreensLoader : MonoBehaviour {

	// Screens opened so far, the current one last.
	private List<MyScreensEnum> screens = new List<MyScreensEnum>();

	// Dialog boxes open over the current screen, the top one last.
	private List<MyScreensEnum> dialogBoxes = new List<MyScreensEnum>();

	public void StartInterface(){
		OpenSpecificScreen(MyScreensEnum.StartScreen);
	}

	public void OpenSpecificScreen(MyScreensEnum screen){
		if(screens.Count > 0){
			GetScreenObject(screens[screens.Count - 1]).SetActive(false);
		}
		screens.Add(screen);
		GetScreenObject(screen).SetActive(true);
	}

	public void OpenDialogBox(MyScreensEnum dialogBox){
		dialogBoxes.Add(dialogBox);
		GetScreenObject(dialogBox).SetActive(true);
	}

	public void OpenToastMessage(string message){
		GetScreenObject(MyScreensEnum.MessageDialogBox).GetComponent<MyMessageDialogBoxManager>().MessageText = message;
		OpenDialogBox(MyScreensEnum.MessageDialogBox);
	}

	// Closes the top dialog box; with none open, returns to the screen before.
	public void GoBack(){
		if(dialogBoxes.Count > 0){
			GetScreenObject(dialogBoxes[dialogBoxes.Count - 1]).SetActive(false);
			dialogBoxes.RemoveAt(dialogBoxes.Count - 1);
		}else if(screens.Count > 1){
			GetScreenObject(screens[screens.Count - 1]).SetActive(false);
			screens.RemoveAt(screens.Count - 1);
			GetScreenObject(screens[screens.Count - 1]).SetActive(true);
		}
	}

	private GameObject GetScreenObject(MyScreensEnum screen){
		return GameObject.Find("/UI Root/Camera").transform.Find(screen.ToString()).gameObject;
	}
}
