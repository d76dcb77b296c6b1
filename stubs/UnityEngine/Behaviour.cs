// Stand-in for the Unity engine's Behaviour: a component that can be enabled, with Awake, OnEnable and OnDisable.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
				{
					Call(value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (isEnabled && this)
			{
				Call("OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (awoken && isEnabled)
			{
				Call("OnDisable");
			}
		}
	}
}
