// Stand-in for the Unity engine's Vector3.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public Vector3(float _x, float _y) : this(_x, _y, 0f)
		{
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 left
		{
			get { return new Vector3(-1f, 0f, 0f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
		}

		public static Vector3 operator -(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
		}

		public static Vector3 operator *(Vector3 _a, float _d)
		{
			return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
		}

		public static Vector3 operator /(Vector3 _a, float _d)
		{
			return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d);
		}

		/// <summary>
		/// Prints raw float text, unlike Unity, which rounds each part to a fixed count of
		/// decimals.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}
}
