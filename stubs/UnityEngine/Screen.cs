// Stand-in for the Unity engine's Screen: a size and full-screen mode the host sets.
namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Settable from a fixed start, unlike Unity's read-only size.
		/// </summary>
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;

		public static bool fullScreen { get; set; }
	}
}
