/// <summary>
/// Label controller for one item stack. It redraws its text, a "*" when selected followed by name
/// and count, whenever ItemStack or Selected is set. Selecting one clears the selection on its
/// sibling stacks. A left press on a non-empty stack whose item has parts records it as the current
/// assembly item. If the assembly window is already open, the stack is handed to it and this slot
/// is selected; otherwise the window is opened.
/// </summary>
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
			if (value)
			{
				parent.Children.FindAll(c => c is XUiC_ItemStack).ForEach(c => ((XUiC_ItemStack)c).Selected = false);
			}
			selected = value;
			Show();
		}
	}

	protected override void OnPressed(OnPressEventArgs _e)
	{
		base.OnPressed(_e);
		if (!itemStack.IsEmpty() && itemStack.itemValue.Parts.Length > 0)
		{
			XUi.Instance.AssembleItem.CurrentItem = itemStack;
			XUi.Instance.AssembleItem.CurrentItemStackController = this;
			if (GameManager.Instance.windowManager.IsWindowOpen(XUiC_AssembleWindowGroup.ID))
			{
				((XUiC_AssembleWindowGroup)XUi.Instance.WindowGroups[XUiC_AssembleWindowGroup.ID].Controller).ItemStack = itemStack;
				Selected = true;
			}
			else
			{
				GameManager.Instance.windowManager.Open(XUiC_AssembleWindowGroup.ID, true, false);
			}
		}
	}

	void Show()
	{
		((XUiV_Label)ViewComponent).Text = (selected ? "*" : "") + (itemStack.IsEmpty() ? "" : ItemClass.GetForId(itemStack.itemValue.type).Name + " x" + itemStack.count);
	}
}
