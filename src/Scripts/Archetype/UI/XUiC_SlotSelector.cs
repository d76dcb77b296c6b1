using System;

/// <summary>
/// Re-raises each selected-index change as OnSelectedSlotChanged, passing the same index.
/// </summary>
public class XUiC_SlotSelector : XUiC_Selector
{
	public event Action<int> OnSelectedSlotChanged;

	public XUiC_SlotSelector()
	{
		OnSelectedIndexChanged += _i => OnSelectedSlotChanged?.Invoke(_i);
	}
}
