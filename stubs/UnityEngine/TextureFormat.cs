// Stand-in for the engine's TextureFormat.
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24
	}
}
