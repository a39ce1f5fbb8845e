// Stand-in for the engine's WaitForSeconds: nothing animates here, so no time is waited.
namespace UnityEngine
{
	public class WaitForSeconds : YieldInstruction
	{
		public WaitForSeconds(float seconds)
		{
		}
	}
}
