// Stand-in for the engine's WaitForEndOfFrame.
namespace UnityEngine
{
	public class WaitForEndOfFrame : YieldInstruction
	{
	}
}
