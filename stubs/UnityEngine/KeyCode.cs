// Stand-in for the Unity engine's KeyCode.
namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		LeftControl = 306
	}
}
