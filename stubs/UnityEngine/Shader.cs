// Stand-in for the Unity engine's Shader: a named shader, nothing is rendered.
namespace UnityEngine
{
	public class Shader : Object
	{
	}
}
