// Stand-in for the Unity engine's Renderer: draws its object while enabled.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}
}
