// Stand-in for the Unity engine's TextMesh: a text shown in the scene at its object's place.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public TextAlignment alignment { get; set; }

		public int fontSize { get; set; }

		public Color color { get; set; }

		public string text { get; set; }
	}
}
