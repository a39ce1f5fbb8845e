// Stand-in for the engine's (UnityEngine) base of every object: a name. Destroy frees what the engine
// holds for a texture; a texture here holds nothing, so there is nothing to free.
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
		}
	}
}
