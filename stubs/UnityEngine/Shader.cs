// Stand-in for the Unity engine's Shader: a named shader and the global shader values; nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static Dictionary<string, Vector4> globals = new Dictionary<string, Vector4>();

		public static void SetGlobalVector(string _name, Vector4 _value)
		{
			globals[_name] = _value;
		}

		public static Vector4 GetGlobalVector(string _name)
		{
			Vector4 value;
			globals.TryGetValue(_name, out value);
			return value;
		}
	}
}
