public struct Vector3i
{
	public static readonly Vector3i zero;

	public int x;

	public int y;

	public int z;

	public Vector3i(int _x, int _y, int _z)
	{
		x = _x;
		y = _y;
		z = _z;
	}
}
