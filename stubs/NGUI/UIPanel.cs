// Stand-in for NGUI's UIPanel: the draw order and clipping of the widgets under it; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int sortingOrder { get; set; }

	public UIDrawCall.Clipping clipping { get; set; }

	public Vector4 baseClipRegion { get; set; }
}
