// Stand-in for the Unity engine's GL: records each line drawn, with its colour, in world space, for the frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GL
	{
		public const int LINES = 1;
		public static readonly List<(Vector3 from, Vector3 to, Color color)> Drawn = new List<(Vector3, Vector3, Color)>();
		static Matrix4x4 matrix;
		static Color color;
		static Vector3? start;

		public static void MultMatrix(Matrix4x4 _m)
		{
			matrix = _m;
		}

		/// <summary>
		/// The mode is ignored; vertices always pair into lines.
		/// </summary>
		public static void Begin(int _mode)
		{
			start = null;
		}

		public static void End()
		{
			start = null;
		}

		public static void Color(Color _c)
		{
			color = _c;
		}

		public static void Vertex3(float _x, float _y, float _z)
		{
			Vector3 p = matrix.MultiplyPoint(new Vector3(_x, _y, _z));
			if (start == null)
			{
				start = p;
			}
			else
			{
				Drawn.Add((start.Value, p, color));
				start = null;
			}
		}
	}
}
