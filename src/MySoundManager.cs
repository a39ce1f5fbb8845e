/*
 * Central player for the game's sound effects: other scripts find the SoundManager object by name
 * and call the PlaySound method for their event. Each method plays its assigned clip through this
 * object's AudioSource.
 */
using UnityEngine;

/// <summary>
/// Guarantees the AudioSource that the audio property returns, so the PlayOneShot calls have a
/// source.
/// </summary>
[RequireComponent(typeof (AudioSource))]
public class MySoundManager : MonoBehaviour 
{
	// Sounds played throughout the game;
	public AudioClip SoundClick;
	public AudioClip SoundStartClick;	
	public AudioClip SoundLetterAdd;
	public AudioClip SoundLetterRemove;
	public AudioClip SoundShowLetterHint;
	public AudioClip SoundRemoveLetterHint;
	public AudioClip SoundWrongAnswer;
	public AudioClip SoundDailyFreeCoin;
	public AudioClip SoundEndLevel;
	public AudioClip SoundCoinDrop;
	public AudioClip SoundEndStage;
	public AudioClip SoundEndCategory;
	public AudioClip SoundEndGame;
	
	/// <summary>
	/// PlayOneShot lets clips overlap instead of cutting off one that is already playing.
	/// </summary>
	public void PlaySoundClick()
	{
		audio.PlayOneShot(SoundClick);
	}
	
	public void PlaySoundStartClick()
	{
		audio.PlayOneShot(SoundStartClick);
	}
	
	public void PlaySoundLetterAdd()
	{
		audio.PlayOneShot(SoundLetterAdd);
	}
	
	public void PlaySoundLetterRemove()
	{
		audio.PlayOneShot(SoundLetterRemove);
	}
	
	public void PlaySoundShowLetterHint()
	{
		audio.PlayOneShot(SoundShowLetterHint);
	}
	
	public void PlaySoundRemoveLetterHint()
	{
		audio.PlayOneShot(SoundRemoveLetterHint);
	}
	
	public void PlaySoundWrongAnswer()
	{
		audio.PlayOneShot(SoundWrongAnswer);
	}

	public void PlaySoundDailyFreeCoin()
	{
		audio.PlayOneShot(SoundDailyFreeCoin);
	}
	
	public void PlaySoundEndLevel()
	{
		audio.PlayOneShot(SoundEndLevel);
	}

	public void PlaySoundCoinDrop()
	{
		audio.PlayOneShot(SoundCoinDrop);
	}
	
	public void PlaySoundEndStage()
	{
		audio.PlayOneShot(SoundEndStage);
	}
	
	public void PlaySoundEndCategory()
	{
		audio.PlayOneShot(SoundEndCategory);
	}
	
	public void PlaySoundEndGame()
	{
		audio.PlayOneShot(SoundEndGame);
	}

}
