// Stand-in for the engine's (UnityEngine) base of every object: a name.
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}
}
