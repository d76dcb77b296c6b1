/*
 * Common road data: ordered centerline points, a bounding box and a radius used as half-width.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RWG2.PathGenerators
{
	public abstract class PathAbstract
	{
		public List<PathPoint> Points = new List<PathPoint>();

		public Rect BoundingBox;

		public float Radius;
	}
}
