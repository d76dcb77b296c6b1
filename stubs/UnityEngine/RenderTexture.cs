// Stand-in for the Unity engine's RenderTexture: a texture of a size that a camera renders into.
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		/// <summary>
		/// The depth argument is ignored here, unlike Unity.
		/// </summary>
		public RenderTexture(int _width, int _height, int _depth)
		{
			width = _width;
			height = _height;
		}
	}
}
