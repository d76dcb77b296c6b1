// Stand-in for the Unity engine's Mesh: vertices and their colours.
namespace UnityEngine
{
	public class Mesh
	{
		public Vector3[] vertices { get; set; }

		public Color[] colors { get; set; }
	}
}
