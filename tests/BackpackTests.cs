/*
 * Tests drive a Host through text commands and check the backpack window. They cover grid slots
 * that mirror the backpack only while it is open, the currency wrapper's sort and the balance
 * label, right-click swapping, and the loader that builds the window's controllers and views. Each
 * test starts from a fresh Host. Backpack() seeds slots 0, 1 and 3, then opens the window.
 */
using Xunit;

public class BackpackTests
{
	/// <summary>
	/// Leaves slot 0 with canBeef x2, slot 1 with casinoCoin x5 and slot 3 with bottledWater x1;
	/// the asserts below depend on this layout.
	/// </summary>
	static Host Backpack()
	{
		Host host = new Host();
		host.Run("startgame", "item 0 canBeef 2", "item 1 casinoCoin 5", "item 3 bottledWater 1", "open backpack");
		return host;
	}

	[Fact]
	public void GridShowsBackpackAndFollowsItUntilClosed()
	{
		Host host = Backpack();
		Assert.Equal("windowBackpack/slot0: canBeef x2", host.Run("show windowBackpack/slot0"));
		Assert.Equal("windowBackpack/slot6: bottledWater x4", host.Run("item 6 bottledWater 4", "show windowBackpack/slot6"));
		// Once the window is closed, backpack changes no longer reach the grid, so slot 0 still
		// shows canBeef x2.
		host.Run("close backpack", "item 0 casinoCoin 1");
		Assert.Equal("windowBackpack/slot0: canBeef x2", host.Run("show windowBackpack/slot0"));
	}

	[Fact]
	public void CurrencyWrapperSortsAndBalanceFollowsCurrency()
	{
		Host host = Backpack();
		Assert.Equal("windowBackpack/balance: 5", host.Run("show windowBackpack/balance"));
		Assert.Equal("windowBackpack/balanceIcon: casinoCoin", host.Run("show windowBackpack/balanceIcon"));
		// The balance sums the casinoCoin stacks: 5 in slot 1 plus 3 in slot 4 gives 8.
		Assert.Equal("windowBackpack/balance: 8", host.Run("item 4 casinoCoin 3", "show windowBackpack/balance"));
		host.Run("click windowBackpack/currencyWrapper");
		Assert.Equal("windowBackpack/slot0: bottledWater x1", host.Run("show windowBackpack/slot0"));
		Assert.Equal("windowBackpack/slot3: casinoCoin x3", host.Run("show windowBackpack/slot3"));
		Assert.Equal("windowBackpack/slot4: ", host.Run("show windowBackpack/slot4"));
		// While the window is closed, the 2 coins added here leave the balance at 8; reopening
		// shows 10.
		host.Run("close backpack", "item 4 casinoCoin 2");
		Assert.Equal("windowBackpack/balance: 8", host.Run("show windowBackpack/balance"));
		Assert.Equal("windowBackpack/balance: 10", host.Run("open backpack", "show windowBackpack/balance"));
	}

	[Fact]
	public void RightPressesSwapStacksIntoTheBackpackAndClosingForgetsTheMark()
	{
		Host host = Backpack();
		// Right-clicks pair up: slot 0 swaps with slot 3, and slot 1 is then marked. Closing drops
		// that mark, so the right-click on slot 5 after reopening starts a new pair and slot 1
		// keeps its coins.
		host.Run("rightclick windowBackpack/slot0", "rightclick windowBackpack/slot3", "rightclick windowBackpack/slot1", "close backpack", "open backpack", "rightclick windowBackpack/slot5");
		Assert.Equal("windowBackpack/slot0: bottledWater x1", host.Run("show windowBackpack/slot0"));
		Assert.Equal("windowBackpack/slot3: canBeef x2", host.Run("show windowBackpack/slot3"));
		Assert.Equal("windowBackpack/slot1: casinoCoin x5", host.Run("show windowBackpack/slot1"));
		// Checks that the swap reached the player's backpack stacks, not only the grid.
		Assert.Equal("bottledWater", ItemClass.GetForId(XUi.Instance.PlayerInventory.GetBackpackItemStacks()[0].itemValue.type).Name);
	}

	[Fact]
	public void LoaderMakesControllersAndViewsOfWindowsXml()
	{
		new Host();
		XUiController window = XUi.Instance.GetWindow("windowBackpack").Controller;
		Assert.IsType<XUiC_BackpackWindow>(window);
		Assert.IsType<XUiV_Button>(window.GetChildById("currencyWrapper").ViewComponent);
		Assert.Equal("balance", ((XUiV_Label)window.GetChildById("balance").ViewComponent).binding);
		XUiController grid = window.GetChildByType<XUiC_ItemStackGrid>();
		// Expects eight item-stack children under the grid, the grid parented to the window, and
		// the "backpack" group not showing after load.
		Assert.Equal(8, grid.Children.FindAll(c => c is XUiC_ItemStack).Count);
		Assert.Same(window, grid.Parent);
		Assert.False(XUi.Instance.WindowGroups["backpack"].isShowing);
	}
}
