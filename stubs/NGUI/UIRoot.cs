// Stand-in for NGUI's UIRoot: the UI's root, scaled so that the screen is manualHeight UI pixels high.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	public float pixelSizeAdjustment
	{
		get { return (float)manualHeight / Screen.height; }
	}
}
