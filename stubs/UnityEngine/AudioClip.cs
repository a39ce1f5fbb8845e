// Stand-in for the engine's AudioClip.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
