/*
 * Small numeric helpers and parsing of color values.
 */
using UnityEngine;

public static class Utils
{
	public static int FastMax(int _a, int _b)
	{
		return _a > _b ? _a : _b;
	}

	public static int Fastfloor(float _f)
	{
		int i = (int)_f;
		// Casting truncates toward zero, so negatives step down one: -1.5 casts to -1 and returns
		// -2, while -2.0 stays -2.
		return _f < i ? i - 1 : i;
	}

	public static float FastClamp(float _v, float _min, float _max)
	{
		return _v < _min ? _min : (_v > _max ? _max : _v);
	}

	public static float FastAbs(float _f)
	{
		return _f < 0f ? -_f : _f;
	}

	public static Color32 ParseColor32(string _s)
	{
		string[] parts = _s.Split(',');
		// Expects "r,g,b" or "r,g,b,a" with values from 0 to 255; alpha defaults to 255.
		return new Color32(byte.Parse(parts[0].Trim()), byte.Parse(parts[1].Trim()), byte.Parse(parts[2].Trim()), parts.Length > 3 ? byte.Parse(parts[3].Trim()) : (byte)255);
	}

	public static Color32 FromColor5To32(ushort _c)
	{
		// Bits 10-14, 5-9 and 0-4 are red, green and blue, each scaled to 0-255: 31 gives 255 and
		// 16 gives 131.
		return new Color32((byte)(((_c >> 10) & 31) * 255 / 31), (byte)(((_c >> 5) & 31) * 255 / 31), (byte)((_c & 31) * 255 / 31), 255);
	}
}
