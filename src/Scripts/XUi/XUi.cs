/*
 * Builds the whole UI at Awake from windows.xml. Each window_group element becomes a hidden group
 * whose controller tree is built recursively, with one controller, view and transform per element,
 * and then initialized. Windows are indexed by id for GetWindow and groups by name for Open and
 * Close. Each frame, Update ticks only the groups that are showing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

public class XUi : MonoBehaviour
{
	public static XUi Instance;
	public XUiM_AssembleItem AssembleItem = new XUiM_AssembleItem();
	public XUiM_PlayerInventory PlayerInventory = new XUiM_PlayerInventory();
	public Dictionary<string, XUiWindowGroup> WindowGroups = new Dictionary<string, XUiWindowGroup>();
	Dictionary<string, XUiV_Window> windows = new Dictionary<string, XUiV_Window>();

	void Awake()
	{
		Instance = this;
		foreach (XElement e in XElement.Load(Path.Combine(AppContext.BaseDirectory, "Data/Config/XUi/windows.xml")).Elements("window_group"))
		{
			XUiWindowGroup group = new XUiWindowGroup { name = (string)e.Attribute("name") };
			group.Controller = Load(e, null, transform, group);
			group.Controller.ViewComponent.IsVisible = false;
			WindowGroups[group.name] = group;
			// Init runs after the whole tree is built, so handlers that walk Children see every
			// descendant.
			group.Controller.Init();
		}
	}

	XUiController Load(XElement _e, XUiController _parent, Transform _parentTransform, XUiWindowGroup _group)
	{
		string controller = (string)_e.Attribute("controller");
		// Without a controller attribute, textinput elements get XUiC_TextInput and all others get
		// the base class. With one, the "XUiC_" prefixed name is tried before the bare name; an
		// unknown name leaves type null, and CreateInstance then throws.
		Type type = controller == null ? (_e.Name == "textinput" ? typeof(XUiC_TextInput) : typeof(XUiController)) : Type.GetType("XUiC_" + controller) ?? Type.GetType(controller);
		XUiController c = (XUiController)Activator.CreateInstance(type);
		string text = (string)_e.Attribute("text") ?? "";
		XUiView view;
		switch (_e.Name.LocalName)
		{
			case "window":
				view = new XUiV_Window();
				break;
			case "label":
				// Braced text such as "{name}" sets binding "name" for RefreshBindings, while the
				// braced text stays as the initial Text.
				view = new XUiV_Label { Text = text, binding = text.StartsWith("{") ? text.Trim('{', '}') : null };
				break;
			case "texture":
				// A missing size gives 0x0; a malformed one makes int.Parse throw.
				string[] size = ((string)_e.Attribute("size") ?? "0,0").Split(',');
				view = new XUiV_Texture { Size = new Vector2i(int.Parse(size[0]), int.Parse(size[1])) };
				break;
			case "button":
				view = new XUiV_Button();
				break;
			default:
				view = new XUiView();
				break;
		}
		// Elements without a name use their tag as id, so ids can repeat, and a repeated window id
		// replaces the earlier entry in windows.
		view.id = (string)_e.Attribute("name") ?? _e.Name.LocalName;
		view.Controller = c;
		view.UiTransform = new GameObject(view.id).transform;
		view.UiTransform.parent = _parentTransform;
		c.ViewComponent = view;
		c.parent = _parent;
		c.windowGroup = _group;
		if (view is XUiV_Window)
		{
			windows[view.id] = (XUiV_Window)view;
		}
		foreach (XElement child in _e.Elements())
		{
			c.Children.Add(Load(child, c, view.UiTransform, _group));
		}
		return c;
	}

	void Update()
	{
		// A copy is walked, so changes to WindowGroups during an update don't break the
		// enumeration.
		foreach (XUiWindowGroup group in new List<XUiWindowGroup>(WindowGroups.Values))
		{
			if (group.isShowing)
			{
				group.Controller.Update(Time.deltaTime);
			}
		}
	}

	public bool Open(string _name)
	{
		XUiWindowGroup group;
		if (WindowGroups.TryGetValue(_name, out group))
		{
			group.Open();
		}
		return group != null;
	}

	public bool Close(string _name)
	{
		XUiWindowGroup group;
		if (WindowGroups.TryGetValue(_name, out group))
		{
			group.Close();
		}
		return group != null;
	}

	public static bool IsGameRunning()
	{
		return GameStats.GetInt(EnumGameStats.GameState) == 2;
	}

	public static float GetPixelRatioFactor()
	{
		UIRoot root = (UIRoot)FindObjectOfType(typeof(UIRoot));
		// Without a UIRoot in the scene the factor is 1.
		return root != null ? root.pixelSizeAdjustment : 1f;
	}

	public static Vector2i GetMouseXUIPosition()
	{
		float ratio = GetPixelRatioFactor();
		// Measures from the screen center and scales by the pixel factor: on 1280x720 with factor
		// 1, a mouse at (640, 360) gives (0, 0).
		return new Vector2i((int)((Input.mousePosition.x - Screen.width / 2) * ratio), (int)((Input.mousePosition.y - Screen.height / 2) * ratio));
	}

	public XUiV_Window GetWindow(string _name)
	{
		XUiV_Window window;
		windows.TryGetValue(_name, out window);
		return window;
	}

	public XUiController GetChildByType<T>()
	{
		foreach (XUiWindowGroup group in WindowGroups.Values)
		{
			// Groups are searched in dictionary order and the first match wins; each group's root
			// controller is not tested, only its descendants.
			XUiController found = group.Controller.GetChildByType<T>();
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
