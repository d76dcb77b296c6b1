/*
 * A road point in the XZ plane, where Point.y is world z, with its height.
 */
using UnityEngine;

namespace RWG2.PathGenerators
{
	public class PathPoint
	{
		public Vector2 Point;

		public float Height;
	}
}
