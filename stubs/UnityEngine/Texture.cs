// Stand-in for the Unity engine's Texture: an image of a size.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}
}
