/*
 * Index stepper: the first child steps down, the third steps up, the second shows the value.
 */
using System;

public class XUiC_Selector : XUiController
{
	public event Action<int> OnSelectedIndexChanged;
	private int index;

	public override void Init()
	{
		base.Init();
		// Needs at least three children, the middle one with a label view.
		Children[0].OnPress += (_s, _e) => select(index - 1);
		Children[2].OnPress += (_s, _e) => select(index + 1);
	}

	private void select(int _index)
	{
		// Clamped at 0 below, with no upper limit.
		index = Math.Max(0, _index);
		((XUiV_Label)Children[1].ViewComponent).Text = index.ToString();
		// Raised on every press, even when the clamp leaves the index unchanged.
		if (OnSelectedIndexChanged != null)
		{
			OnSelectedIndexChanged(index);
		}
	}
}
