// Stand-in for the Unity engine's RequireComponent: AddComponent adds the required component first.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute
	{
		public Type requiredComponent;

		public RequireComponentAttribute(Type _requiredComponent)
		{
			requiredComponent = _requiredComponent;
		}
	}
}
