using System;

// Stand-in for the engine's bridge to Android's Java VM. There is no Java VM here: making one throws.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new NotSupportedException("No Java VM: " + className);
		}

		public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }
		public T Get<T>(string fieldName) { throw new NotSupportedException(); }
		public T Call<T>(string methodName, params object[] args) { throw new NotSupportedException(); }
		public void Call(string methodName, params object[] args) { throw new NotSupportedException(); }
	}
}
