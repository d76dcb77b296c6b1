// Stand-in for NGUI's UIPanel: a group of widgets drawn at its depth and sorting order, and their clipping; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }

	public int sortingOrder { get; set; }

	public UIDrawCall.Clipping clipping { get; set; }

	public Vector4 baseClipRegion { get; set; }
}
