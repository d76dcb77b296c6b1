// Stand-in for the Unity engine's Camera: while enabled it renders each frame (into its target texture when set), then calls OnPostRender on its object.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public float farClipPlane { get; set; } = 1000f;

		public RenderTexture targetTexture { get; set; }
	}
}
