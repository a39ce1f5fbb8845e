// Stand-in for the engine's YieldInstruction.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
