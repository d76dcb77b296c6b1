// Stand-in for the Unity engine's Color32: a colour of four bytes.
namespace UnityEngine
{
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte _r, byte _g, byte _b, byte _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static implicit operator Color32(Color _c)
		{
			return new Color32(ToByte(_c.r), ToByte(_c.g), ToByte(_c.b), ToByte(_c.a));
		}

		public static implicit operator Color(Color32 _c)
		{
			return new Color(_c.r / 255f, _c.g / 255f, _c.b / 255f, _c.a / 255f);
		}

		static byte ToByte(float _f)
		{
			return (byte)System.Math.Round(System.Math.Max(0f, System.Math.Min(1f, _f)) * 255f);
		}
	}
}
