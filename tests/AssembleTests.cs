using Xunit;

public class AssembleTests
{
	[Fact]
	public void BackpackItemWithPartsOpensAssembleWindowAndSelectorClosesAll()
	{
		Host host = new Host();
		// Crafting is opened first so the test can check that the item click closes it.
		host.Run("startgame", "item 2 gunPistol 1 350 100", "open backpack", "open crafting", "click windowBackpack/slot2");
		string[] expected = { "mesh01: gunPistol", "mesh01name: Pistol", "mesh01color: 255,215,0,255", "mesh01condition: 0.75", "mesh01Quality: 350", "buttonWindowSelectorLabel: Crafting", "header: Assemble" };
		foreach (string line in expected)
		{
			Assert.Equal("windowAssemble/" + line, host.Run("show windowAssemble/" + line.Split(':')[0]));
		}
		Assert.Equal("windowParts/part1: partsPistolGrip x1", host.Run("show windowParts/part1"));
		// A leading star marks the stack shown in the assemble window.
		Assert.Equal("windowBackpack/slot2: *gunPistol x1", host.Run("show windowBackpack/slot2"));
		Assert.Equal("crafting: closed", host.Run("show crafting"));
		// While the window is open the render grid holds two children; closing through the
		// selector removes the grid altogether.
		Assert.Equal(2, UnityEngine.GameObject.Find("RenderingAssemblePlayerGrid").transform.childCount);
		// The selector closes the backpack and the assemble window, clears the current item and
		// reopens crafting.
		host.Run("click windowAssemble/windowSelectorButton");
		Assert.Equal("backpack: closed", host.Run("show backpack"));
		Assert.Equal("assembleWindow: closed", host.Run("show assembleWindow"));
		Assert.Null(XUi.Instance.AssembleItem.CurrentItem);
		Assert.Equal("crafting: open", host.Run("show crafting"));
		Assert.Equal("windowSelector: open", host.Run("show windowSelector"));
		Assert.Null(UnityEngine.GameObject.Find("RenderingAssemblePlayerGrid"));
	}

	[Fact]
	public void MarkFollowsItsStackAndTheOpenWindowTakesAnotherItem()
	{
		Host host = new Host();
		// The wrapper click sorts the backpack, so the marked pistol moves from slot 6 to slot 2
		// and the star moves with it.
		host.Run("startgame", "item 0 canBeef 1", "item 6 gunPistol 1", "item 4 gunHuntingRifle 1", "open backpack", "click windowBackpack/slot6", "click windowBackpack/currencyWrapper");
		Assert.Equal("windowBackpack/slot2: *gunPistol x1", host.Run("show windowBackpack/slot2"));
		Assert.Equal("windowBackpack/slot6: ", host.Run("show windowBackpack/slot6"));
		// Clicking another stack swaps the open window to the rifle without closing it, and the
		// pistol loses its star.
		Assert.Equal("windowAssemble/mesh01: gunHuntingRifleEngraved", host.Run("click windowBackpack/slot1", "show windowAssemble/mesh01"));
		Assert.Equal("windowParts/part3: partsHuntingRifleScope x1", host.Run("show windowParts/part3"));
		Assert.Equal("windowBackpack/slot2: gunPistol x1", host.Run("show windowBackpack/slot2"));
		// Closing the window leaves the rifle's slot unmarked.
		Assert.Equal("windowBackpack/slot1: gunHuntingRifle x1", host.Run("close assembleWindow", "show windowBackpack/slot1"));
	}

	[Fact]
	public void EmptyStackShowsEmptyBindings()
	{
		Host host = new Host();
		host.Run("startgame");
		// The item is set directly rather than by a click, to show what the bindings give for an
		// empty stack.
		XUi.Instance.AssembleItem.CurrentItem = ItemStack.Empty.Clone();
		XUi.Instance.AssembleItem.CurrentItemStackController = (XUiC_ItemStack)host.Resolve("windowBackpack/slot0");
		host.Run("open assembleWindow");
		string[] expected = { "mesh01: ", "mesh01name: ", "mesh01color: #FFFFFFFF", "mesh01condition: 0.0", "mesh01Quality: 0", "buttonWindowSelectorLabel: Crafting" };
		foreach (string line in expected)
		{
			Assert.Equal("windowAssemble/" + line, host.Run("show windowAssemble/" + line.Split(':')[0]));
		}
		Assert.Equal("windowParts/part0: ", host.Run("show windowParts/part0"));
	}
}
