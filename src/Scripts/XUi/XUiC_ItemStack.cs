public class XUiC_ItemStack : XUiController
{
	public enum StackLocationTypes
	{
		Backpack
	}

	ItemStack itemStack = ItemStack.Empty;
	bool selected;

	public ItemStack ItemStack
	{
		get { return itemStack; }
		set
		{
			itemStack = value;
			Show();
		}
	}

	public bool Selected
	{
		set
		{
			selected = value;
			Show();
		}
	}

	void Show()
	{
		((XUiV_Label)ViewComponent).Text = (selected ? "*" : "") + (itemStack.IsEmpty() ? "" : ItemClass.GetForId(itemStack.itemValue.type).Name + " x" + itemStack.count);
	}
}
