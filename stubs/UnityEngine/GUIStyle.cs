// Stand-in for the Unity engine's GUIStyle: the look of immediate-mode GUI elements (only constructed here).
namespace UnityEngine
{
	public class GUIStyle
	{
	}
}
