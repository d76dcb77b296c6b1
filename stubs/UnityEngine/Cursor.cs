// Stand-in for the Unity engine's Cursor: remembers the cursor image set; nothing is drawn.
namespace UnityEngine
{
	public static class Cursor
	{
		public static Texture2D texture { get; private set; }

		public static void SetCursor(Texture2D _texture, Vector2 _hotspot, CursorMode _cursorMode)
		{
			texture = _texture;
		}
	}
}
