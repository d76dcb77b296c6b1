/*
 * Drives the game UI from text commands. The constructor resets the engine loop and routes game
 * log lines into a buffer. It registers the built-in commands and show handlers, then lets each
 * scene add its objects, commands, resolvers and show handlers. Execute splits a line, runs the
 * named command, and turns exceptions into error text. It returns the non-empty log lines gathered
 * during the call followed by the result. Paths become objects through the resolvers, newest
 * first, and most commands finish by running one engine frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Keyed by command name; registering the same name again replaces the earlier function.
	/// </summary>
	readonly Dictionary<string, Func<string[], string>> commands = new Dictionary<string, Func<string[], string>>();
	/// <summary>
	/// Each handler returns text, or null to pass. Insert(0) makes later handlers run first, so
	/// scene handlers take precedence over the built-in ones below.
	/// </summary>
	readonly List<Func<object, string>> shows = new List<Func<object, string>>();
	readonly List<Func<string, object>> resolvers = new List<Func<string, object>>();
	/// <summary>
	/// Filled by Log during a command and emptied by Execute after building its output.
	/// </summary>
	readonly List<string> log = new List<string>();

	public Host()
	{
		EngineLoop.Reset();
		global::Log.Listener = Log;
		AddCommand("frame", a => RunFrames(a.Length > 0 ? int.Parse(a[0]) : 1));
		AddCommand("mouse", a => Mouse(Float(a[0]), Float(a[1])));
		AddCommand("screen", a => Resize(int.Parse(a[0]), int.Parse(a[1])));
		AddCommand("click", a => Click(a[0], 0));
		AddCommand("type", a => Type(a[0], a.Length > 1 ? a[1] : ""));
		AddCommand("submit", a => Submit(a[0]));
		AddCommand("key", a => Key((KeyCode)Enum.Parse(typeof(KeyCode), a[0]), a.Length < 2 || a[1] == "down"));
		AddCommand("scroll", a => Scroll(a));
		AddCommand("rightclick", a => Click(a[0], 1));
		AddCommand("hover", a => Hover(a[0], a[1] == "on"));
		AddCommand("drag", a => Drag(Control(a[0]), Float(a[1]), Float(a[2]), a.Length > 3 ? int.Parse(a[3]) : 0));
		AddCommand("show", a => Show(a[0]));
		AddShow(o => o is UILabel ? ((UILabel)o).text : null);
		AddShow(o => o is UIInput ? ((UIInput)o).value + (((UIInput)o).enabled ? "" : " (disabled)") : null);
		AddShow(o => o is UIButton ? "enabled " + ((UIButton)o).isEnabled.ToString().ToLower() : null);
		AddShow(o => o is UIScrollBar ? ((UIScrollBar)o).value.ToString("0.###", CultureInfo.InvariantCulture) : null);
		AddShow(o => o is GameObject ? (((GameObject)o).activeInHierarchy ? "active" : "inactive") : null);
		AddResolver(FindObject);
		WidgetScene.Build(this);
		MapScene.AddAssets();
		ShellScene.Build(this);
		XUiScene.Build(this);
		BuffScene.Build(this);
		ContextMenuScene.Build(this);
		// ShellScene must run before ProfileScene and ConnectScene, which fetch windows from the
		// NGUIWindowManager that ShellScene creates.
		MapScene.Build(this);
		ProfileScene.Build(this);
		ConnectScene.Build(this);
		PreviewScene.Build(this);
		// Drops lines logged during setup, so the first Execute returns only output from its own
		// command.
		log.Clear();
	}

	public void AddCommand(string _name, Func<string[], string> _run)
	{
		commands[_name] = _run;
	}

	public void AddShow(Func<object, string> _show)
	{
		shows.Insert(0, _show);
	}

	public void AddResolver(Func<string, object> _resolver)
	{
		resolvers.Insert(0, _resolver);
	}

	public void Log(string _line)
	{
		log.Add(_line);
	}

	public string Execute(string _line)
	{
		string line = _line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return "";
		}
		// At most three parts: name, first argument and the rest of the line.
		string[] parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string name = parts[0];
		// For "type", the rest stays whole, so "type Box/Input hello world" gives ["Box/Input",
		// "hello world"]. Every other command re-splits the full line at each space.
		string[] args = parts.Length == 1 ? new string[0] : (name == "type" ? parts[1..] : line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1..]);
		Func<string[], string> run;
		string result;
		try
		{
			result = commands.TryGetValue(name, out run) ? run(args) : "error: unknown command " + name;
		}
		catch (Exception e)
		{
			// A wrapped exception is reported through its inner exception's type and message.
			Exception inner = e.InnerException ?? e;
			// HostException messages pass through unchanged. Missing arguments, unparsable numbers
			// and unknown enum names surface as bad arguments. Anything else is reported as a
			// failure in the game.
			result = "error: " + (e is HostException ? e.Message : (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException ? "bad arguments for " + name : inner.GetType().Name + " in the game: " + inner.Message));
		}
		log.Add(result);
		// The result is added last; empty entries, such as the "" most commands return, are
		// dropped.
		string output = string.Join("\n", log.FindAll(l => l.Length > 0));
		log.Clear();
		return output;
	}

	/// <summary>
	/// The first resolver to return non-null wins; HostException is thrown if none does.
	/// </summary>
	public object Resolve(string _path)
	{
		foreach (Func<string, object> resolver in resolvers)
		{
			object found = resolver(_path);
			if (found != null)
			{
				return found;
			}
		}
		throw new HostException("no object " + _path);
	}

	public GameObject Find(string _path)
	{
		GameObject go = Resolve(_path) as GameObject;
		if (go == null)
		{
			throw new HostException("no scene object " + _path);
		}
		return go;
	}

	/// <summary>
	/// The first segment matches a root object by name and the rest is a transform path below it.
	/// The first root with that name decides, and a missing child returns null.
	/// </summary>
	static object FindObject(string _path)
	{
		string[] parts = _path.Split('/', 2);
		foreach (GameObject go in EngineLoop.RootObjects())
		{
			if (go.name == parts[0])
			{
				return parts.Length == 1 ? go : (go.transform.Find(parts[1]) != null ? go.transform.Find(parts[1]).gameObject : null);
			}
		}
		return null;
	}

	public static float Float(string _s)
	{
		// Invariant culture makes "1.5" parse the same way regardless of the machine's locale.
		return float.Parse(_s, CultureInfo.InvariantCulture);
	}

	public string RunFrames(int _count)
	{
		for (int i = 0; i < _count; i++)
		{
			EngineLoop.RunFrame();
		}
		return "";
	}

	string Resize(int _width, int _height)
	{
		Screen.width = _width;
		Screen.height = _height;
		return RunFrames(1);
	}

	string Mouse(float _x, float _y)
	{
		UnityEngine.Input.mousePosition = new Vector3(_x, _y, 0f);
		return RunFrames(1);
	}

	object Shown(string _path)
	{
		object target = Resolve(_path);
		// XUi controllers are checked through their view's game object; any other target must
		// resolve to a GameObject.
		GameObject go = target is XUiController ? ((XUiController)target).ViewComponent.UiTransform.gameObject : Find(_path);
		if (!go.activeInHierarchy)
		{
			throw new HostException(_path + " is hidden");
		}
		return target;
	}

	string Click(string _path, int _button)
	{
		object target = Shown(_path);
		if (target is XUiController)
		{
			((XUiController)target).Pressed(_button);
			return RunFrames(1);
		}
		GameObject hit = Find(_path);
		// For objects with a collider, the mouse moves to the object and a UICamera raycast picks
		// the real receiver, so an object covering it gets the click. A miss sends no messages.
		if (hit.GetComponent<Collider>() != null)
		{
			UnityEngine.Input.mousePosition = hit.transform.position;
			hit = UICamera.Raycast(UnityEngine.Input.mousePosition) ? UICamera.lastHit.collider.gameObject : null;
		}
		// A right click on a drag-and-drop item also sends the right-click message.
		bool slot = _button == 1 && hit != null && hit.GetComponent<NGuiDragAndDropItem>() != null;
		// Press then release: each pass sets the button state and sends OnPress with that state.
		foreach (bool down in new[] { true, false })
		{
			UnityEngine.Input.SetMouseButton(_button, down);
			if (hit != null)
			{
				hit.SendMessage("OnPress", down);
				if (slot)
				{
					hit.SendMessage(UIDragAndDropManager.SMMOnRightClick, down);
				}
			}
		}
		// OnClick follows only for the left button.
		if (hit != null && _button == 0)
		{
			hit.SendMessage("OnClick", null);
		}
		return RunFrames(1);
	}

	UIInput Input(string _path)
	{
		UIInput input = Find(_path).GetComponent<UIInput>();
		if (input == null)
		{
			throw new HostException("no input " + _path);
		}
		return input;
	}

	string Type(string _path, string _text)
	{
		if (Resolve(_path) is XUiC_TextInput)
		{
			((XUiC_TextInput)Resolve(_path)).Typed(_text);
			return RunFrames(1);
		}
		UIInput input = Input(_path);
		// A disabled UIInput keeps its value and no error is reported.
		if (input.enabled)
		{
			input.value = _text;
		}
		return RunFrames(1);
	}

	string Submit(string _path)
	{
		if (Resolve(_path) is XUiC_TextInput)
		{
			((XUiC_TextInput)Resolve(_path)).Submitted();
		}
		else
		{
			Input(_path).Submit();
		}
		return RunFrames(1);
	}

	string Key(KeyCode _key, bool _down)
	{
		UnityEngine.Input.SetKey(_key, _down);
		if (_down)
		{
			// Only key presses queue a keyDown event; a release just updates the key state.
			EngineLoop.QueueEvent(new UnityEngine.Event { type = EventType.keyDown });
		}
		return RunFrames(1);
	}

	XUiController Control(string _path)
	{
		XUiController control = Resolve(_path) as XUiController;
		if (control == null)
		{
			throw new HostException("no XUi control " + _path);
		}
		return control;
	}

	string Hover(string _path, bool _over)
	{
		object target = Shown(_path);
		if (target is XUiController)
		{
			((XUiController)target).Hovered(_over);
		}
		else
		{
			Find(_path).SendMessage("OnHover", _over);
		}
		return RunFrames(1);
	}

	string Drag(XUiController _control, float _dx, float _dy, int _button)
	{
		// The button is held only while Dragged runs; the frame runs after release.
		UnityEngine.Input.SetMouseButton(_button, true);
		_control.Dragged(new Vector2(_dx, _dy));
		UnityEngine.Input.SetMouseButton(_button, false);
		return RunFrames(1);
	}

	string Scroll(string[] _args)
	{
		// Accepts "scroll delta" or "scroll path delta". With a path that resolves to an XUi
		// controller, the delta goes to Scrolled. For other objects, the mouse is first moved to
		// the object.
		if (_args.Length > 1 && Resolve(_args[0]) is XUiController)
		{
			((XUiController)Resolve(_args[0])).Scrolled(Float(_args[1]));
			return RunFrames(1);
		}
		if (_args.Length > 1)
		{
			Vector3 p = Find(_args[0]).transform.position;
			UnityEngine.Input.mousePosition = new Vector3(p.x, p.y, 0f);
		}
		// The last argument is the vertical wheel delta. With no arguments, the index is -1 and
		// this reports bad arguments.
		EngineLoop.QueueEvent(new UnityEngine.Event { type = EventType.scrollWheel, delta = new Vector2(0f, Float(_args[_args.Length - 1])) });
		return RunFrames(1);
	}

	string Show(string _path)
	{
		object target = Resolve(_path);
		List<object> parts = new List<object>();
		// For a GameObject, each component is offered to the handlers before the object itself.
		// Within each part, handlers run newest first, and the first non-null text wins. The
		// fallback is the target's ToString.
		if (target is GameObject)
		{
			parts.AddRange(((GameObject)target).GetComponents<Component>());
		}
		parts.Add(target);
		foreach (object part in parts)
		{
			foreach (Func<object, string> show in shows)
			{
				string text = show(part);
				if (text != null)
				{
					return _path + ": " + text;
				}
			}
		}
		return _path + ": " + target;
	}
}
