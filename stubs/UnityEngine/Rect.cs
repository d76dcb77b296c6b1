// Stand-in for the Unity engine's Rect.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float _x, float _y, float _width, float _height)
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}

		public Rect(Vector2 _position, Vector2 _size) : this(_position.x, _position.y, _size.x, _size.y)
		{
		}

		public Vector2 position
		{
			get { return new Vector2(x, y); }
			set
			{
				x = value.x;
				y = value.y;
			}
		}

		public Vector2 size
		{
			get { return new Vector2(width, height); }
		}

		public Vector2 center
		{
			get { return new Vector2(x + width / 2f, y + height / 2f); }
		}

		public Vector2 min
		{
			get { return new Vector2(xMin, yMin); }
		}

		public Vector2 max
		{
			get { return new Vector2(xMax, yMax); }
		}

		/// <summary>
		/// Normalises negative widths; in Unity xMin is plain x, xMax x plus width.
		/// </summary>
		public float xMin
		{
			get { return Mathf.Min(x, x + width); }
		}

		public float xMax
		{
			get { return Mathf.Max(x, x + width); }
		}

		public float yMin
		{
			get { return Mathf.Min(y, y + height); }
		}

		public float yMax
		{
			get { return Mathf.Max(y, y + height); }
		}

		public bool Contains(Vector2 _point)
		{
			return _point.x >= xMin && _point.x < xMax && _point.y >= yMin && _point.y < yMax;
		}
	}
}
