// Stand-in for the Unity engine's Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Min(float _a, float _b)
		{
			return Math.Min(_a, _b);
		}

		public static float Max(float _a, float _b)
		{
			return Math.Max(_a, _b);
		}

		public static int Clamp(int _value, int _min, int _max)
		{
			return _value < _min ? _min : (_value > _max ? _max : _value);
		}

		public static float Lerp(float _a, float _b, float _t)
		{
			return _a + (_b - _a) * Math.Max(0f, Math.Min(1f, _t));
		}

		public static int FloorToInt(float _f)
		{
			return (int)Math.Floor(_f);
		}

		public static float Floor(float _f)
		{
			return (float)Math.Floor(_f);
		}
	}
}
