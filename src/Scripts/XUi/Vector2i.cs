public struct Vector2i
{
	public static readonly Vector2i zero;

	public int x;
	public int y;

	public Vector2i(int _x, int _y)
	{
		x = _x;
		y = _y;
	}
}
