// Stand-in for the engine's AndroidJavaClass (see AndroidJavaObject).
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
