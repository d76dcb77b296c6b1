/// <summary>
/// Exposes the game's XUi interface to a Host: Build registers one path resolver, four text
/// formatters and an "item" command. Resolve maps "window/childId" paths to window groups, windows
/// or child controllers, the formatters turn those objects into short text, and Item builds an item
/// and writes it into a backpack slot.
/// </summary>
public static class XUiScene
{
	public static void Build(Host _host)
	{
		_host.AddResolver(Resolve);
		// Each formatter returns null for objects of other types; this one reports whether the
		// controller's view is active in the hierarchy.
		_host.AddShow(o => o is XUiController ? (((XUiController)o).ViewComponent.UiTransform.gameObject.activeInHierarchy ? "visible" : "hidden") : null);
		_host.AddShow(o => o is XUiController && ((XUiController)o).ViewComponent is XUiV_Label ? ((XUiV_Label)((XUiController)o).ViewComponent).Text : null);
		_host.AddShow(o => o is XUiC_TextInput ? ((XUiC_TextInput)o).Text : null);
		_host.AddShow(o => o is XUiWindowGroup ? (((XUiWindowGroup)o).isShowing ? "open" : "closed") : null);
		_host.AddCommand("item", a => Item(a));
	}

	static object Resolve(string _path)
	{
		if (XUi.Instance == null)
		{
			return null;
		}
		// Splitting with a count of 2 keeps further slashes in the child id, e.g. "a/b/c" gives
		// "a" and "b/c".
		string[] parts = _path.Split('/', 2);
		XUiWindowGroup group;
		XUiController window = XUi.Instance.GetWindow(parts[0]) != null ? XUi.Instance.GetWindow(parts[0]).Controller : null;
		// A window group with the same name takes precedence over a plain window.
		if (XUi.Instance.WindowGroups.TryGetValue(parts[0], out group))
		{
			window = group.Controller;
		}
		if (window == null || parts.Length == 1)
		{
			// A bare name returns the group if one was found, otherwise the window, which may be
			// null; a child path under a missing window returns null.
			return parts.Length == 1 ? (object)group ?? window : null;
		}
		return window.GetChildById(parts[1]);
	}

	static ItemValue Value(ItemClass _item, int _quality)
	{
		// Parts are built recursively with the parent's quality.
		return new ItemValue { type = _item.Id, Quality = _quality, MaxUseTimes = _item.MaxUseTimes, Parts = System.Array.ConvertAll(_item.Parts, p => Value(ItemClass.GetForId(p), _quality)) };
	}

	/// <summary>
	/// Arguments are slot index, item name, count, then optional quality and optional use times,
	/// both defaulting to 0.
	/// </summary>
	static string Item(string[] _args)
	{
		ItemClass item = ItemClass.List.Find(c => c.Name == _args[1]);
		if (item == null)
		{
			throw new HostException("no item " + _args[1]);
		}
		ItemValue value = Value(item, _args.Length > 3 ? int.Parse(_args[3]) : 0);
		value.UseTimes = _args.Length > 4 ? Host.Float(_args[4]) : 0f;
		// Edits a clone of the backpack array and hands the whole array back through
		// SetBackpackItemStacks.
		ItemStack[] stacks = (ItemStack[])XUi.Instance.PlayerInventory.GetBackpackItemStacks().Clone();
		stacks[int.Parse(_args[0])] = new ItemStack(value, int.Parse(_args[2]));
		XUi.Instance.PlayerInventory.SetBackpackItemStacks(stacks);
		return "";
	}
}
