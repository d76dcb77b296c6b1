// Stand-in for NGUI's UIRoot: the root of the UI and its pixel size adjustment.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public float pixelSizeAdjustment { get; set; } = 1f;
}
