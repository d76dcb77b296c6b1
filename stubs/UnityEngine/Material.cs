// Stand-in for the Unity engine's Material: a shader and its main texture.
namespace UnityEngine
{
	public class Material : Object
	{
		Material()
		{
		}

		public Material(Shader _shader)
		{
			shader = _shader;
		}

		public Shader shader { get; set; }

		public Texture mainTexture { get; set; }
	}
}
