using System;

// Stand-in for the engine's AudioSource: says which clip plays, unless the listener is paused.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause) Console.WriteLine("Sound: " + clip.name);
		}
	}
}
