/*
 * Fills one button in the in-app ad list. The order, name and description setters write to child
 * labels 0, 1 and 2. Setting the icon starts a coroutine that loads the image: it reads a cached
 * copy from the persistent data folder when one exists, and otherwise downloads the image and
 * caches it there. appURL is only stored; MyInAppAdManager reads it when the button is clicked.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MyInAppAdButtonManager : MonoBehaviour {

	// *****************************************************
	// Fields
	// *****************************************************
	private string _order;
	private string _icon;
	private string _name;
	private string _description;
	private string _url;

	public string appOrder{
		get{ return _order; }
		set{
			_order = value; 
			// Labels are picked by their place in the hierarchy, so the prefab needs at least
			// three UILabels, in the order: order, name, description.
			gameObject.GetComponentsInChildren<UILabel>()[0].text = _order; 
		}
	}

	public string appIcon{
		get{ return _icon; }
		set{ _icon = value; 
			StartCoroutine(ChangeIcon());
		}
	}

	public string appName{
		get{ return _name; }
		set{
			_name = value; 
			gameObject.GetComponentsInChildren<UILabel>()[1].text = _name; 
		}
	}

	public string appDescription{
		get{ return _description; }
		set{ 
			_description = value; 
			gameObject.GetComponentsInChildren<UILabel>()[2].text = _description; 
		}
	}

	public string appURL{
		get{ return _url; }
		set{ _url = value; }
	}



	IEnumerator ChangeIcon(){
		string localFilePath = Application.persistentDataPath + "/" + _icon;
		// The icon name comes from server text. The cached file is read or written only when its
		// full path resolves inside the persistent folder. A name that resolves outside it, for
		// example through "..", is downloaded but never cached.
		bool isLocalPathInDataFolder = IsInsideFolder(Application.persistentDataPath, localFilePath);
		if(isLocalPathInDataFolder && File.Exists(localFilePath)){
			WWW www = new WWW("file:///" + Application.persistentDataPath+"/"+_icon);
			yield return www;
			
			UITexture texture_icon = this.gameObject.GetComponentInChildren<UITexture>();
			texture_icon.mainTexture = www.texture;
		}else{
			string iconURL = "http://dratavan.com/icons/" + _icon;
			WWW www = new WWW(iconURL);
			yield return www;
			
			UITexture texture_icon = this.gameObject.GetComponentInChildren<UITexture>();
			texture_icon.mainTexture = www.texture;

			if(www.error == null && isLocalPathInDataFolder){
				File.WriteAllBytes(localFilePath, www.bytes);
			}
		}
		
		yield return null;
	}

	private static bool IsInsideFolder(string baseFolder, string path){
		try{
			// A trailing separator is added so that a sibling folder sharing the prefix does not
			// match: with base /data/app, the path /data/app2/x fails. Any path exception returns
			// false.
			string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, System.StringComparison.Ordinal);
		}catch(System.Exception){
			return false;
		}
	}
}
