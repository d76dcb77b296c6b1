/*
 * Builds a straight road between two points and appends it to a path list.
 */
using System.Collections.Generic;
using RWG2.PathGenerators;
using UnityEngine;

namespace RWG2.HubGenerators
{
	public static class HubGenerationHelper
	{
		/// <summary>
		/// Uses only the x and z of _start and _end; every point gets the same _height.
		/// </summary>
		public static void CreatePathFromTo(Vector2 _center, Vector3 _start, Vector3 _end, float _radius, BlockValue _material, PathType _type, ref List<PathAbstract> _paths, HubCell _hubCell, int _height)
		{
			PathAbstract path = _type == PathType.Foot ? new PathFoot() : new PathHighway();
			Vector2 a = new Vector2(_start.x, _start.z);
			Vector2 b = new Vector2(_end.x, _end.z);
			// Spacing is about 8 units with at least one step; e.g. a 20-unit span gives 2 steps
			// and points at 0, 10 and 20, so both ends are included.
			int steps = System.Math.Max(1, (int)((b - a).magnitude / 8f));
			for (int i = 0; i <= steps; i++)
			{
				path.Points.Add(new PathPoint { Point = a + (b - a) * ((float)i / steps), Height = _height });
			}
			path.Radius = _radius;
			// The box spans both ends, padded by the radius on every side.
			path.BoundingBox = new Rect(Mathf.Min(a.x, b.x) - _radius, Mathf.Min(a.y, b.y) - _radius, System.Math.Abs(b.x - a.x) + _radius * 2f, System.Math.Abs(b.y - a.y) + _radius * 2f);
			_paths.Add(path);
		}
	}
}
