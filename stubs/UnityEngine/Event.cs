// Stand-in for the Unity engine's Event: the GUI event of the current OnGUI call, queued by the host.
namespace UnityEngine
{
	public class Event
	{
		public static Event current { get; internal set; }

		public EventType type { get; set; }

		public Vector2 delta { get; set; }

		public bool isScrollWheel
		{
			get { return type == EventType.scrollWheel; }
		}
	}
}
