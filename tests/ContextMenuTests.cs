/*
 * Tests check context menus opened by right-clicking inventory slots and the UIContextMenuManager
 * level stack. They cover the top menu's position, depth and order, the click sound after game
 * start, and closing on clicks elsewhere. They also cover level placement near the screen edge,
 * parent/child links, trimming to a level, hiding, and the pixel ratio factor after a screen
 * height change.
 */
using UnityEngine;
using Xunit;

public class ContextMenuTests
{
	[Fact]
	public void RightClickOnSlotOpensItsMenuOnTopAndClickElsewhereClosesIt()
	{
		Host host = new Host();
		Assert.Equal("ContextMenu: 1 open, top Can of Beef at 100,600 depth 100 order 200", host.Run("rightclick Inventory/Slot0", "show ContextMenu"));
		// Once the game has started, a right-click returns the craft click sound.
		Assert.Equal("sound Crafting/craft_click_craft", host.Run("startgame", "rightclick Inventory/Slot2"));
		Assert.Equal("ContextMenu: 1 open, top Bottled Water at 150,600 depth 100 order 200", host.Run("rightclick Inventory/Slot1", "show ContextMenu"));
		// Clicking the count input's add button closes the menu and sets the field to 1.
		Assert.Equal("ContextMenu: closed", host.Run("click CountInput/AddButton", "show ContextMenu"));
		Assert.Equal("CountInput/InputField: 1", host.Run("show CountInput/InputField"));
		// After one frame at height 1440, both the manager and XUi report a ratio of 0.5.
		Screen.height = 1440;
		host.Run("frame");
		Assert.Equal(0.5f, UIContextMenuManager.GetPixelRatioFactor());
		Assert.Equal(0.5f, XUi.GetPixelRatioFactor());
	}

	[Fact]
	public void LevelStackOpensFlipsMakesTopMostAndHides()
	{
		Host host = new Host();
		host.Run("rightclick Inventory/Slot0");
		UIContextMenuManager manager = (UIContextMenuManager)Object.FindObjectOfType(typeof(UIContextMenuManager));
		GameObject root = manager.GetTopMostMenuLevel();
		// Asked for 1250,10, the second level lands at 1070,34. The third level has depth 106
		// against the root's 100.
		manager.OpenContextMenuLevel(typeof(ContextMenuLevel), new Vector3(1250f, 10f, 0f));
		GameObject second = manager.GetTopMostMenuLevel();
		manager.OpenContextMenuLevel(typeof(ContextMenuLevel), new Vector3(100f, 100f, 0f));
		Assert.Equal(3, manager.GetMenuLevelCount());
		Assert.Equal(106, manager.GetTopMostMenuLevel().GetComponent<UIPanel>().depth);
		Assert.Equal(second, root.GetComponent<ContextMenuLevel>().childContextMenuLevel);
		Assert.Equal(root, second.GetComponent<ContextMenuLevel>().parentContextMenuLevel);
		Assert.Equal(new Vector3(1070f, 34f, 0f), second.transform.localPosition);
		manager.MakeTopMostMenuLevel(root);
		Assert.Equal(1, manager.GetMenuLevelCount());
		// Uses Unity's == on a destroyed object, so levels above root are destroyed, not just
		// unlinked.
		Assert.True(second == null);
		Assert.Null(root.GetComponent<ContextMenuLevel>().childContextMenuLevel);
		UIContextMenuManager.HideContextMenu();
		Assert.False(UIContextMenuManager.IsContextMenuOpen());
		Assert.True(root == null);
	}
}
