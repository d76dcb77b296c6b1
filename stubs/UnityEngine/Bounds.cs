// Stand-in for the Unity engine's Bounds: an axis-aligned box.
namespace UnityEngine
{
	public struct Bounds
	{
		public Bounds(Vector3 _center, Vector3 _size)
		{
			center = _center;
			size = _size;
		}

		public Vector3 center { get; set; }

		public Vector3 size { get; set; }

		public bool Contains(Vector3 _point)
		{
			Vector3 d = _point - center;
			return System.Math.Abs(d.x) <= size.x / 2f && System.Math.Abs(d.y) <= size.y / 2f && System.Math.Abs(d.z) <= size.z / 2f;
		}
	}
}
