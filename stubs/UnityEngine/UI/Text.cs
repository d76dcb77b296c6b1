// Stand-in for the Unity engine's UI namespace (UnityEngine.UI): the scripts only import it; Text is its text component.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
	}
}
