// Stand-in for the Unity engine's Quaternion: rotations from Euler angles or an axis, combined and applied to vectors.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		float x;
		float y;
		float z;
		float w;

		Quaternion(float _x, float _y, float _z, float _w)
		{
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}

		public static Quaternion Euler(float _x, float _y, float _z)
		{
			return AngleAxis(_y, new Vector3(0f, 1f, 0f)) * AngleAxis(_x, new Vector3(1f, 0f, 0f)) * AngleAxis(_z, new Vector3(0f, 0f, 1f));
		}

		internal static Quaternion AngleAxis(float _angle, Vector3 _axis)
		{
			Vector3 a = _axis / _axis.magnitude * MathF.Sin(_angle * MathF.PI / 360f);
			return new Quaternion(a.x, a.y, a.z, MathF.Cos(_angle * MathF.PI / 360f));
		}

		public static Quaternion operator *(Quaternion _a, Quaternion _b)
		{
			return new Quaternion(_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y, _a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x, _a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w, _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
		}

		public static Vector3 operator *(Quaternion _q, Vector3 _v)
		{
			Quaternion p = _q * new Quaternion(_v.x, _v.y, _v.z, 0f) * new Quaternion(-_q.x, -_q.y, -_q.z, _q.w);
			return new Vector3(p.x, p.y, p.z);
		}
	}
}
