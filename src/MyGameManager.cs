/*
 * Runs setup at startup. It gives starting coins once, builds the database connection strings,
 * copies the data files from StreamingAssets into persistent storage, sets the language, and then
 * shows the first screen. The strings and files are ready before StartInterface runs, so screens
 * opened from there can find them.
 */
using UnityEngine;
using System.IO;

[RequireComponent(typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour {

	// --- Start ---
	void Start () {
		// --- 初めて起動したら ---
		if(MyPlayerPrefsManager.loadZeroIfFirstTime() == 0){
			// Zero means no first-run flag has been saved yet. The coins are set and the flag is
			// saved as 1, so this block runs only once.
			MyPlayerPrefsManager.saveCoin(MyGameConstants.COIN_FIRST_TIME);
			MyPlayerPrefsManager.saveZeroIfFirstTime(1);
		}

		MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION = "URI=file:" + Application.persistentDataPath  
			+ "/" + MyGameConstants.FILE_QUESTION_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath  
			+ "/" + MyGameConstants.FILE_GAMESTATE_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_HINT = "URI=file:" + Application.persistentDataPath  
			+ "/" + MyGameConstants.FILE_HINT_NAME;
		
		// The question file is overwritten on every launch. The game state and hint files are
		// copied only when missing, so saved progress is kept.
		CopyFile(MyGameConstants.FILE_QUESTION_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);

		// Load Language
		Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
		MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
			
		// --- 最初Screenを置く ---
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().StartInterface();

	}


	public void CopyFileIfNoFile(string filename){
		string destFile = Application.persistentDataPath + "/" + filename;
		if(!File.Exists(destFile)){
			CopyFile(filename);
		}
	}

	public void CopyFile(string filename){
		string destFile = Application.persistentDataPath + "/" + filename;
		string srcFile = Application.streamingAssetsPath + "/" + filename;
		WWW www = new WWW(srcFile);
		// Loops on the main thread until the load completes, so the file is written before
		// CopyFile returns and Start goes on.
		while (!www.isDone) { }
		// A failed load writes nothing, so the next launch copies again.
		if(www.error == null) File.WriteAllBytes(destFile, www.bytes);
		www.Dispose();
	}

}
