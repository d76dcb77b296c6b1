/// <summary>
/// Item grid backed by the player's backpack: stacks are read from and written back to
/// PlayerInventory, and while open it listens for backpack changes to reload its stacks and mark
/// itself dirty, unsubscribing on close so no handler outlives the window.
/// </summary>
public class XUiC_Backpack : XUiC_ItemStackGrid
{

    public XUiC_Backpack()
    {

    }

    protected override XUiC_ItemStack.StackLocationTypes StackLocation
    {
        get { return XUiC_ItemStack.StackLocationTypes.Backpack; }
    }

    void PlayerInventory_OnBackpackItemsChanged()
    {
        SetStacks(GetSlots());
        IsDirty = true;
    }

    public override ItemStack[] GetSlots()
    {
        return XUi.Instance.PlayerInventory.GetBackpackItemStacks();
    }

    protected override void UpdateBackend(ItemStack[] stackList)
    {
        XUi.Instance.PlayerInventory.SetBackpackItemStacks(stackList);
    }

    public override void OnOpen()
    {
        base.OnOpen();
        SetStacks(GetSlots());
        XUi.Instance.PlayerInventory.OnBackpackItemsChanged += PlayerInventory_OnBackpackItemsChanged;
    }

    public override void OnClose()
    {
        base.OnClose();
        XUi.Instance.PlayerInventory.OnBackpackItemsChanged -= PlayerInventory_OnBackpackItemsChanged;
    }
}
