using System;

// Stand-in for the engine's RequireComponent: AddComponent adds the named component first.
namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
