// Stand-in for the Unity engine's Vector2.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0f, 0f); }
		}

		public static Vector2 one
		{
			get { return new Vector2(1f, 1f); }
		}

		public static Vector2 up
		{
			get { return new Vector2(0f, 1f); }
		}

		public static Vector2 down
		{
			get { return new Vector2(0f, -1f); }
		}

		public static Vector2 left
		{
			get { return new Vector2(-1f, 0f); }
		}

		public static Vector2 right
		{
			get { return new Vector2(1f, 0f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public static Vector2 operator +(Vector2 _a, Vector2 _b)
		{
			return new Vector2(_a.x + _b.x, _a.y + _b.y);
		}

		public static Vector2 operator -(Vector2 _a, Vector2 _b)
		{
			return new Vector2(_a.x - _b.x, _a.y - _b.y);
		}

		public static Vector2 operator *(Vector2 _a, float _d)
		{
			return new Vector2(_a.x * _d, _a.y * _d);
		}

		public static Vector2 operator /(Vector2 _a, float _d)
		{
			return new Vector2(_a.x / _d, _a.y / _d);
		}

		public override bool Equals(object _other)
		{
			return _other is Vector2 && ((Vector2)_other).x == x && ((Vector2)_other).y == y;
		}

		public override int GetHashCode()
		{
			return unchecked(x.GetHashCode() * 31 + y.GetHashCode());
		}

		/// <summary>
		/// Prints raw float text, where Unity formats each part to a fixed number of decimal
		/// places.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}
}
