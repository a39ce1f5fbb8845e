// Stand-in for the engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledState = true;

		public bool enabled
		{
			get { return enabledState; }
			set
			{
				enabledState = value;
				Engine.Refresh(gameObject);
			}
		}
	}
}
