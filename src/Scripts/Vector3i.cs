/*
 * Integer 3D coordinate with component-wise equality and conversion to a float Vector3.
 */
using UnityEngine;

public struct Vector3i
{
	/// <summary>
	/// Never assigned, so all three components stay 0.
	/// </summary>
	public static readonly Vector3i zero;

	public int x;

	public int y;

	public int z;

	public Vector3i(int _x, int _y, int _z)
	{
		x = _x;
		y = _y;
		z = _z;
	}

	public Vector3 ToVector3()
	{
		return new Vector3(x, y, z);
	}

	public static bool operator ==(Vector3i _a, Vector3i _b)
	{
		return _a.x == _b.x && _a.y == _b.y && _a.z == _b.z;
	}

	public static bool operator !=(Vector3i _a, Vector3i _b)
	{
		return !(_a == _b);
	}

	public override bool Equals(object _o)
	{
		return _o is Vector3i && this == (Vector3i)_o;
	}
}
