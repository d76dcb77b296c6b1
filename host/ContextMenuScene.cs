/*
 * Sets up a UI root and registers menu-level and background prefabs under resource paths. It
 * builds an inventory of three drag-and-drop item slots and adds a context menu manager, then runs
 * one frame. A show handler describes the manager's topmost open menu level.
 */
using UnityEngine;

public static class ContextMenuScene
{
	public static void Build(Host _host)
	{
		WidgetScene.Add("UguiCameraGui", null, 0f, 0f).AddComponent<UIRoot>();
		GameObject level = new GameObject("MenuLevel");
		level.AddComponent<UIPanel>();
		Resources.Register("UI/MenuLevelPref", level);
		GameObject background = new GameObject("Background");
		background.AddComponent<UISprite>();
		Resources.Register("UI/BackgroundPref", background);
		GameObject inventory = WidgetScene.Add("Inventory", null, 100f, 600f);
		inventory.AddComponent<NGuiDragAndDropContainer>();
		string[] items = { "canBeef", "bottledWater", "gunPistol" };
		for (int i = 0; i < items.Length; i++)
		{
			// Each item name must exist in ItemClass.List; otherwise Find returns null and reading
			// Id throws.
			ItemValue value = new ItemValue { type = ItemClass.List.Find(c => c.Name == items[i]).Id };
			// Slots are spaced 50 units apart, with a 40x40 box each, and hold a stack of one
			// item.
			WidgetScene.AddBox<NGuiDragAndDropItem>(WidgetScene.Add("Slot" + i, inventory.transform, 50f * i, 0f), 40f, 40f).itemStack = new ItemStack(value, 1);
		}
		GameObject manager = new GameObject("ContextMenu");
		manager.transform.localPosition = new Vector3(640f, 360f, -1f);
		manager.AddComponent<UIContextMenuManager>();
		_host.AddShow(o => o is UIContextMenuManager ? Show((UIContextMenuManager)o) : null);
		_host.RunFrames(1);
	}

	/// <summary>
	/// Returns "closed" when no level is open. Otherwise it prints the level count, the text of the
	/// first UILabel under the top level, its local x,y, and the panel's depth and sorting order.
	/// The top level must contain at least one UILabel.
	/// </summary>
	static string Show(UIContextMenuManager _manager)
	{
		GameObject top = _manager.GetTopMostMenuLevel();
		if (top == null)
		{
			return "closed";
		}
		UIPanel panel = top.GetComponent<UIPanel>();
		Vector3 p = top.transform.localPosition;
		return _manager.GetMenuLevelCount() + " open, top " + top.transform.GetComponentsInChildren<UILabel>()[0].text + " at " + p.x + "," + p.y + " depth " + panel.depth + " order " + panel.sortingOrder;
	}
}
