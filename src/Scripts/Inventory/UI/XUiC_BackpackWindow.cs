/*
 * Backpack window that shows the player's currency balance and sorts the inventory when the
 * currency area is pressed, keeping currency bindings current by subscribing on open and
 * unsubscribing on close.
 */
using UnityEngine;

public class XUiC_BackpackWindow : XUiController
{
	private EntityPlayer player;
	private XUiController currencyWrapper;
	private bool unlocked;

	public override void Init()
	{
		base.Init();
		this.currencyWrapper = base.GetChildById("currencyWrapper");
		currencyWrapper.OnPress += delegate(XUiController _sender, OnPressEventArgs _e)
		{
			// The stack of the item being assembled is captured before sorting and re-locked in
			// the grid after the sort.
			ItemStack itemStack = null;
			if(XUi.Instance.AssembleItem.CurrentItemStackController != null) {
				itemStack = XUi.Instance.AssembleItem.CurrentItemStackController.ItemStack;
			}
			XUi.Instance.PlayerInventory.SortStacks();
            if(itemStack != null) {
                XUiC_ItemStackGrid itemGrid = (XUiC_ItemStackGrid)base.GetChildByType<XUiC_ItemStackGrid>();
                itemGrid.AssembleLockSingleStack(itemStack);
            }
		};
	}

    public override bool GetBindingValue(ref string value, BindingItem binding) {
        switch(binding.FieldName) {
            case "balance":
                // Shows 0 until the game is running and a player inventory exists.
                value = "0";
                if(XUi.IsGameRunning() && XUi.Instance != null && XUi.Instance.PlayerInventory != null)
                {
                    value = XUi.Instance.PlayerInventory.CurrencyAmount.ToString();
                }
                return true;
            case "balance_icon":
                value = TraderInfo.CurrencyItem;
                return true;
        }
        return false;
    }

	public override void OnOpen()
	{
		base.OnOpen();
		// player doubles as a subscribed flag: it is null only before the first open or after
		// OnClose, so the currency handler is added once per open and close pair.
		if(this.player == null)
		{
			this.player = XUiM_Player.GetPlayer(-1);
            XUi.Instance.PlayerInventory.RefreshCurrency();
            XUi.Instance.PlayerInventory.OnCurrencyChanged += OnCurrencyChanged;
            RefreshBindings();
		}
	}

	public override void OnClose()
	{
		base.OnClose();
        if(XUi.Instance != null && XUi.Instance.PlayerInventory != null) {
            XUi.Instance.PlayerInventory.OnCurrencyChanged -= OnCurrencyChanged;
            this.player = null;
        }
	}

	private void OnCurrencyChanged() {
		this.RefreshBindings();
	}
}
