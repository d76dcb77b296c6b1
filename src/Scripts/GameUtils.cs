/*
 * Formats a position's z as latitude and its x as longitude; for example, z = -12.7 gives "12 S".
 */
using System;
using UnityEngine;

public static class GameUtils
{
	public static string WorldPosLatToStr(Vector3 _pos)
	{
		return (int)Math.Abs(_pos.z) + (_pos.z < 0f ? " S" : " N");
	}

	public static string WorldPosLongToStr(Vector3 _pos)
	{
		return (int)Math.Abs(_pos.x) + (_pos.x < 0f ? " W" : " E");
	}
}
