/*
 * Shared helpers create named game objects at a local position under a parent, and add a box
 * collider with a component. Build adds a UI camera at screen centre and two count inputs. It also
 * adds a scroll panel with a bar and a mouse scroll area, and a dynamic atlas of three sprites
 * wrapped by a shader wrapper. An "atlastexture" command swaps the atlas texture, and a show
 * handler prints the wrapper's sprites and material.
 */
using UnityEngine;

public static class WidgetScene
{
	public static GameObject Add(string _name, Transform _parent, float _x, float _y)
	{
		GameObject go = new GameObject(_name);
		// A null parent makes a root object, which Host.FindObject finds by its name.
		go.transform.parent = _parent;
		go.transform.localPosition = new Vector3(_x, _y, 0f);
		return go;
	}

	public static T AddBox<T>(GameObject _go, float _width, float _height) where T : Component
	{
		// The box gives Host.Click a collider for its UICamera raycast.
		_go.AddComponent<BoxCollider>().size = new Vector3(_width, _height, 1f);
		return _go.AddComponent<T>();
	}

	public static void Build(Host _host)
	{
		// Placed at half the screen size current at build time; the "screen" command changes only
		// Screen's values.
		GameObject camera = Add("UICamera", null, Screen.width / 2f, Screen.height / 2f);
		UICamera.currentCamera = camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		CountInput(_host, "CountInput", 10, 1, 100f);
		CountInput(_host, "CountInputEmpty", 0, 0, 200f);
		GameObject panel = Add("ScrollPanel", null, 560f, 360f);
		UIDraggablePanel draggable = panel.AddComponent<UIDraggablePanel>();
		UIScrollBar bar = Add("ScrollBar", panel.transform, 110f, 0f).AddComponent<UIScrollBar>();
		bar.barSize = 0.5f;
		draggable.verticalScrollBar = bar;
		UISprite content = Add("Content", panel.transform, 0f, 0f).AddComponent<UISprite>();
		content.width = 200;
		content.height = 300;
		// The scroll area's 200x300 box matches the content sprite's size.
		AddBox<UIDraggablePanelMouseScroll>(Add("ScrollArea", null, 640f, 360f), 200f, 300f).draggablePanel = panel;
		DynamicUIAtlas baseAtlas = Add("BaseAtlas", null, 0f, 0f).AddComponent<DynamicUIAtlas>();
		foreach (string sprite in new[] { "sword", "apple", "axe" })
		{
			baseAtlas.spriteList.Add(new UISpriteData { name = sprite });
		}
		baseAtlas.SetTexture(new Texture2D(256, 256, TextureFormat.ARGB32, false) { name = "atlas1" });
		UIAtlasShaderWrapper wrapper = Add("Atlas", null, 0f, 0f).AddComponent<UIAtlasShaderWrapper>();
		wrapper.shader = new Shader { name = "Unlit/Transparent Colored" };
		wrapper.baseAtlas = baseAtlas;
		_host.AddCommand("atlastexture", a => Retexture(baseAtlas, a[0]));
		_host.AddShow(o => o is UIAtlasShaderWrapper ? Show((UIAtlasShaderWrapper)o) : null);
		_host.RunFrames(1);
	}

	/// <summary>
	/// Builds subtract and add buttons, an input field with a label, and a UICountInput at the
	/// given height.
	/// </summary>
	static void CountInput(Host _host, string _name, int _max, int _initial, float _y)
	{
		GameObject root = Add(_name, null, 300f, _y);
		AddBox<UIButton>(Add("SubtractButton", root.transform, -40f, 0f), 20f, 20f);
		AddBox<UIButton>(Add("AddButton", root.transform, 40f, 0f), 20f, 20f);
		UIInput input = AddBox<UIInput>(Add("InputField", root.transform, 0f, 0f), 50f, 20f);
		input.label = Add("Label", input.transform, 0f, 0f).AddComponent<UILabel>();
		UICountInput count = root.AddComponent<UICountInput>();
		count.SetMaxCount(_max);
		// The listener is attached before Initialize, so any change raised by it is logged too;
		// Host clears such setup lines.
		count.onCountInputChange = new System.Collections.Generic.List<EventDelegate> { new EventDelegate(() => _host.Log(_name + " changed: " + count.GetCount())) };
		count.Initialize(_initial);
	}

	static string Retexture(DynamicUIAtlas _atlas, string _name)
	{
		// The new texture keeps the 256x256 size and takes the given name, which the show handler
		// then prints.
		_atlas.SetTexture(new Texture2D(256, 256, TextureFormat.ARGB32, false) { name = _name });
		return "";
	}

	static string Show(UIAtlasShaderWrapper _atlas)
	{
		// Sprite names are joined with commas, then the material's shader and main texture names,
		// or "none" without a material.
		return string.Join(",", _atlas.GetListOfSprites()) + " material " + (_atlas.spriteMaterial != null ? _atlas.spriteMaterial.shader.name + " " + _atlas.spriteMaterial.mainTexture.name : "none");
	}
}
