/*
 * Hosts the assemble view and the parts grid for the item held in XUi.Instance.AssembleItem.
 * Opening pushes that item to both children, closes the crafting and disassemble windows and
 * selects the item's slot; closing clears the shared AssembleItem state and reopens crafting after
 * the frame ends.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class XUiC_AssembleWindowGroup : XUiController
{
	private ItemStack itemStack = ItemStack.Empty.Clone();

	private XUiC_AssembleWindow assembleWindow;
	private XUiC_ItemPartStackGrid _partsGrid;
	private XUiC_WindowNonPagingHeader _windowNonPagingHeader;

	public static string ID = "assembleWindow";

	public ItemStack ItemStack
	{
		get
		{
			return itemStack;
		}
		// Init must have found both children first, and the stack must not be null, since its
		// parts are read straight away.
		set
		{
			itemStack = value;
			this.assembleWindow.ItemStack = value;
			_partsGrid.CurrentItem = value;
			_partsGrid.SetParts(itemStack.itemValue.Parts);
			_partsGrid.AssembleWindow = assembleWindow;
		}
	}

	public override void Init()
	{
		base.Init();
		assembleWindow = (XUiC_AssembleWindow)GetChildByType<XUiC_AssembleWindow>();
		_partsGrid = (XUiC_ItemPartStackGrid)GetChildByType<XUiC_ItemPartStackGrid>();
		_windowNonPagingHeader = (XUiC_WindowNonPagingHeader)GetChildByType<XUiC_WindowNonPagingHeader>();
	}


	public override bool OpenBackpackOnOpen() {
		return true;
	}

	public override void OnOpen() {
		base.OnOpen();
		this.ItemStack = XUi.Instance.AssembleItem.CurrentItem;
		if(_windowNonPagingHeader != null) {
			_windowNonPagingHeader.SetHeader("Assemble");
		}

		if(GameManager.Instance.windowManager.IsWindowOpen(XUiC_CraftingWindowGroup.ID)) {
			GameManager.Instance.windowManager.Close(XUiC_CraftingWindowGroup.ID);
		}

		if(GameManager.Instance.windowManager.IsWindowOpen(XUiC_DisassembleWindowGroup.ID)) {
			GameManager.Instance.windowManager.Close(XUiC_DisassembleWindowGroup.ID);
		}

		XUi.Instance.AssembleItem.CurrentItemStackController.Selected = true;
	}

	public override void OnClose() {
		base.OnClose();
		var assembleItem = XUi.Instance.AssembleItem;
		// Cleared on close, so CurrentItem must be set again before this window reopens.
		assembleItem.CurrentItem = null;
		assembleItem.CurrentItemStackController = null;
		GameManager.Instance.StartCoroutine(showCraftingLater());
	}

	/// <summary>
	/// Waits for the end of the frame so the crafting selector opens only after this close has
	/// returned.
	/// </summary>
	protected IEnumerator showCraftingLater() {
		yield return new WaitForEndOfFrame();
		XUiC_WindowSelector.OpenSelectorAndWindow(XUiC_CraftingWindowGroup.ID);
		XUiC_WindowSelector.OverrideClose = true;
	}
}
