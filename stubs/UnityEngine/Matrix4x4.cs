// Stand-in for the Unity engine's Matrix4x4: a transform of translation, rotation and scale that maps points.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		float[] m;

		public static Matrix4x4 TRS(Vector3 _pos, Quaternion _q, Vector3 _s)
		{
			Vector3 x = _q * new Vector3(_s.x, 0f, 0f);
			Vector3 y = _q * new Vector3(0f, _s.y, 0f);
			Vector3 z = _q * new Vector3(0f, 0f, _s.z);
			return new Matrix4x4 { m = new[] { x.x, y.x, z.x, _pos.x, x.y, y.y, z.y, _pos.y, x.z, y.z, z.z, _pos.z, 0f, 0f, 0f, 1f } };
		}

		public static Matrix4x4 operator *(Matrix4x4 _a, Matrix4x4 _b)
		{
			float[] r = new float[16];
			for (int i = 0; i < 16; i++)
			{
				for (int k = 0; k < 4; k++)
				{
					r[i] += _a.m[i - i % 4 + k] * _b.m[k * 4 + i % 4];
				}
			}
			return new Matrix4x4 { m = r };
		}

		public Vector3 MultiplyPoint(Vector3 _p)
		{
			float[] r = new float[3];
			for (int i = 0; i < 3; i++)
			{
				// This stub skips the divide by the fourth row that Unity applies, so only affine
				// matrices agree.
				r[i] = m[i * 4] * _p.x + m[i * 4 + 1] * _p.y + m[i * 4 + 2] * _p.z + m[i * 4 + 3];
			}
			return new Vector3(r[0], r[1], r[2]);
		}
	}
}
