// Stand-in for the Unity engine's RaycastHit: the collider a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public RaycastHit(Collider _collider)
		{
			collider = _collider;
		}

		public Collider collider { get; }
	}
}
