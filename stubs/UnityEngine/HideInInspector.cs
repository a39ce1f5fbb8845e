using System;

// Stand-in for the engine's HideInInspector (an editor hint; nothing here).
namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}
}
