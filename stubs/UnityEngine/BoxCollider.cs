// Stand-in for the Unity engine's BoxCollider: a box of a size around its object's position.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; }
	}
}
