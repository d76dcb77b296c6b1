/// <summary>
/// Shows an item's parts in a grid. Each XUiC_ItemStack child, in child order, gets one part as a
/// one-item stack, and slots beyond the part count get ItemStack.Empty.
/// </summary>
public class XUiC_ItemPartStackGrid : XUiController
{
	public ItemStack CurrentItem { get; set; }

	public XUiC_AssembleWindow AssembleWindow { get; set; }

	public void SetParts(ItemValue[] _parts)
	{
		int i = 0;
		foreach (XUiController slot in Children.FindAll(c => c is XUiC_ItemStack))
		{
			((XUiC_ItemStack)slot).ItemStack = i < _parts.Length ? new ItemStack(_parts[i], 1) : ItemStack.Empty;
			i++;
		}
	}
}
