/// <summary>
/// Tracks the item being assembled and its slot; changing the slot deselects the previous one.
/// </summary>
public class XUiM_AssembleItem
{
	public ItemStack CurrentItem;
	XUiC_ItemStack currentItemStackController;

	public XUiC_ItemStack CurrentItemStackController
	{
		get { return currentItemStackController; }
		set
		{
			if (currentItemStackController != null && currentItemStackController != value)
			{
				currentItemStackController.Selected = false;
			}
			currentItemStackController = value;
		}
	}
}
