public class XUiM_AssembleItem
{
	public ItemStack CurrentItem;
	public XUiC_ItemStack CurrentItemStackController;
}
