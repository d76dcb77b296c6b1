/*
 * Base for grids of item stack slots whose contents subclasses mirror to a backend. A right press
 * first picks a non-empty source slot and a second one picks the target. The two stacks are then
 * swapped and all slots are pushed back through UpdateBackend. Closing drops a pending pick.
 */
using System.Collections.Generic;

public abstract class XUiC_ItemStackGrid : XUiController
{
	protected List<XUiC_ItemStack> slots = new List<XUiC_ItemStack>();
	XUiC_ItemStack moveFrom;

	protected abstract XUiC_ItemStack.StackLocationTypes StackLocation { get; }

	public abstract ItemStack[] GetSlots();

	protected abstract void UpdateBackend(ItemStack[] stackList);

	public override void Init()
	{
		base.Init();
		// Children that are not item stacks become null through the as cast and are removed next,
		// so slots keeps child order among stacks only.
		Children.ForEach(c => slots.Add(c as XUiC_ItemStack));
		slots.RemoveAll(s => s == null);
		slots.ForEach(s => s.OnRightPress += (_sender, _e) => MoveStack((XUiC_ItemStack)_sender));
	}

	public override void OnClose()
	{
		base.OnClose();
		moveFrom = null;
	}

	void MoveStack(XUiC_ItemStack _slot)
	{
		if (moveFrom == null)
		{
			moveFrom = _slot.ItemStack.IsEmpty() ? null : _slot;
			return;
		}
		// Right-pressing the source slot again cancels the move without a swap.
		if (moveFrom != _slot)
		{
			ItemStack stack = _slot.ItemStack;
			_slot.ItemStack = moveFrom.ItemStack;
			moveFrom.ItemStack = stack;
			// After a swap the assembly selection is re-locked onto whichever slot now holds the
			// current assembly item.
			UpdateBackend(slots.ConvertAll(s => s.ItemStack).ToArray());
			if (XUi.Instance.AssembleItem.CurrentItemStackController != null)
			{
				AssembleLockSingleStack(XUi.Instance.AssembleItem.CurrentItem);
			}
		}
		moveFrom = null;
	}

	public void SetStacks(ItemStack[] _stacks)
	{
		for (int i = 0; i < slots.Count; i++)
		{
			// Slots beyond the array's length get ItemStack.Empty, and stacks beyond the slot
			// count are ignored.
			slots[i].ItemStack = i < _stacks.Length ? _stacks[i] : ItemStack.Empty;
		}
	}

	public void AssembleLockSingleStack(ItemStack _stack)
	{
		// Only the first matching slot is selected; when none matches, the current selection is
		// left as it was.
		XUiC_ItemStack slot = slots.Find(s => s.ItemStack == _stack);
		if (slot != null)
		{
			XUi.Instance.AssembleItem.CurrentItemStackController = slot;
			slot.Selected = true;
		}
	}
}
