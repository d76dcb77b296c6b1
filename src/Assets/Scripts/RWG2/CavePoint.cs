/*
 * One tunnel point; y sits below the surface, relative to base height.
 */
using UnityEngine;

namespace RWG2
{
	public class CavePoint
	{
		public Vector3 Point;
	}
}
