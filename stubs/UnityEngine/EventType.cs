// Stand-in for the Unity engine's EventType (legacy lower-case names).
namespace UnityEngine
{
	public enum EventType
	{
		keyDown,
		scrollWheel
	}
}
