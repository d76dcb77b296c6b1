// Stand-in for the Unity engine's Time: the frame time the host sets, and the time run so far.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Settable here, unlike Unity, where both values are read-only.
		/// </summary>
		public static float deltaTime { get; set; } = 0.02f;

		public static float time { get; set; }
	}
}
