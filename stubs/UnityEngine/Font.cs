// Stand-in for the engine's Font.
namespace UnityEngine
{
	public class Font : Object
	{
	}
}
