// Stand-in for NGUI's UIDraggablePanel: the Scroll message moves its vertical scroll bar within 0..1.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public UIScrollBar verticalScrollBar;
	public float scrollStep = 0.1f;

	void Scroll(float _delta)
	{
		if (verticalScrollBar != null)
		{
			verticalScrollBar.value = System.Math.Max(0f, System.Math.Min(1f, verticalScrollBar.value - _delta * scrollStep));
		}
	}
}
