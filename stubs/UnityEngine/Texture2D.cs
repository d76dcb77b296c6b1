// Stand-in for the Unity engine's Texture2D: an image of pixels in memory.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color32[] pixels;

		Texture2D() : this(1, 1, TextureFormat.ARGB32, false)
		{
		}

		public Texture2D(int _width, int _height, TextureFormat _format, bool _mipChain)
		{
			width = _width;
			height = _height;
			pixels = new Color32[_width * _height];
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])pixels.Clone();
		}

		public void SetPixels32(Color32[] _colors)
		{
			pixels = (Color32[])_colors.Clone();
		}

		public void Apply()
		{
		}
	}
}
