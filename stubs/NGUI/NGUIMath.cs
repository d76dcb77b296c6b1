// Stand-in for NGUI's NGUIMath: the bounds of the widgets under a transform, relative to another transform.
using UnityEngine;

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform _relativeTo, Transform _content)
	{
		bool any = false;
		Vector3 min = Vector3.zero;
		Vector3 max = Vector3.zero;
		foreach (UIWidget w in _content.GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = w.transform.position - _relativeTo.position;
			Vector3 half = new Vector3(w.width / 2f, w.height / 2f, 0f);
			Vector3 lo = p - half;
			Vector3 hi = p + half;
			min = any ? new Vector3(Mathf.Min(min.x, lo.x), Mathf.Min(min.y, lo.y), Mathf.Min(min.z, lo.z)) : lo;
			max = any ? new Vector3(Mathf.Max(max.x, hi.x), Mathf.Max(max.y, hi.y), Mathf.Max(max.z, hi.z)) : hi;
			any = true;
		}
		return new Bounds((min + max) / 2f, max - min);
	}
}
