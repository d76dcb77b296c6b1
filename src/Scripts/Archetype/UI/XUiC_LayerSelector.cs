/*
 * Selector that re-raises each index change as OnSelectedLayerChanged.
 */
using System;

public class XUiC_LayerSelector : XUiC_Selector
{
	public event Action<int> OnSelectedLayerChanged;

	public XUiC_LayerSelector()
	{
		OnSelectedIndexChanged += _i => OnSelectedLayerChanged?.Invoke(_i);
	}
}
