// Stand-in for the Unity engine's Material: a shader of one pass, its main texture and its named textures.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		Material()
		{
		}

		public Material(Shader _shader)
		{
			shader = _shader;
		}

		public Shader shader { get; set; }

		public Texture mainTexture { get; set; }

		/// <summary>
		/// Activates nothing, unlike Unity, which binds the pass.
		/// </summary>
		public bool SetPass(int _pass)
		{
			return _pass == 0;
		}

		public void SetTexture(string _name, Texture _value)
		{
			textures[_name] = _value;
		}

		public Texture GetTexture(string _name)
		{
			Texture texture;
			textures.TryGetValue(_name, out texture);
			return texture;
		}
	}
}
