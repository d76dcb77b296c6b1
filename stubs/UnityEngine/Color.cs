// Stand-in for the Unity engine's Color.
namespace UnityEngine
{
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a = 1f)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f); }
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}

		public static Color green
		{
			get { return new Color(0f, 1f, 0f); }
		}

		public static Color blue
		{
			get { return new Color(0f, 0f, 1f); }
		}

		public static Color yellow
		{
			get { return new Color(1f, 0.92156863f, 0.015686275f); }
		}

		public static Color cyan
		{
			get { return new Color(0f, 1f, 1f); }
		}

		public static Color magenta
		{
			get { return new Color(1f, 0f, 1f); }
		}

		public override string ToString()
		{
			// This stub drops trailing zeros, so 1 prints as "1"; Unity prints three fixed
			// decimals, as in 1.000.
			return "RGBA(" + r.ToString("0.###") + ", " + g.ToString("0.###") + ", " + b.ToString("0.###") + ", " + a.ToString("0.###") + ")";
		}
	}
}
