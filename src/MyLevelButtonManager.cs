/*
 * Drives one level button. Setting LevelText, Image or IsSolvedLevel immediately pushes the value
 * into the child UILabel, the child UITexture or the check sprite. Category only stores the number
 * that ChangeImage reads, so it must be set before Image to pick the right folder.
 */
using UnityEngine;

public class MyLevelButtonManager : MonoBehaviour
{
	private string _LevelText;
	public string LevelText {
		get 
		{ 
			return _LevelText; 
		} 
		set 
		{ 
			_LevelText = value; 
			this.ChangeLevelText(); 
		}
	}

	private int _Category;
	public int Category {
		get 
		{ 
			return _Category; 
		} 
		set 
		{ 
			_Category = value; 
		}
	}

	private string _Image;
	public string Image {
		get 
		{ 
			return _Image; 
		} 
		set 
		{ 
			_Image = value; 
			this.ChangeImage(); 
		}
	}

	private bool _IsSolvedLevel;
	public bool IsSolvedLevel {
		get 
		{ 
			return _IsSolvedLevel; 
		} 
		set 
		{ 
			_IsSolvedLevel = value; 
			this.ChangeIsSolvedLevel(); 
		}
	}

	public UISprite checkImage;

	/// <summary>
	/// ChangeLevelText
	/// </summary>
	private void ChangeLevelText()
	{
		this.gameObject.GetComponentInChildren<UILabel>().text = _LevelText;
	}

	private void ChangeIsSolvedLevel()
	{
		this.checkImage.enabled = _IsSolvedLevel;
	}

	private void ChangeImage() 
	{
		// Looks in the category folder first and falls back to the general folder when nothing
		// loads there.
		string sPathTexture = "Textures/category"+_Category.ToString()+"/"+_Image;
		Texture2D texture = (Texture2D)Resources.Load(sPathTexture);
		if (texture == null) 
		{
			sPathTexture = "Textures/general/"+_Image;
			texture = (Texture2D)Resources.Load(sPathTexture);
		}
		
		UITexture uiTexture = this.gameObject.GetComponentInChildren<UITexture>();
		uiTexture.mainTexture = texture;
		// Squares the widget on its larger side, then shrinks one side to the texture's aspect
		// using integer math. A 100x80 widget with a 200x100 texture becomes 100x100, then 100x50.
		if (uiTexture.height > uiTexture.width) 
		{
			uiTexture.width = uiTexture.height;
		} 
		else 
		{
			uiTexture.height = uiTexture.width;
		}
		if (texture.height > texture.width) 
		{
			uiTexture.width = uiTexture.height * texture.width / texture.height;
		} 
		else 
		{
			uiTexture.height = uiTexture.width * texture.height / texture.width;
		}
	}
}
