// Stand-in for NGUI's UIScrollBar: a value from 0 to 1 and the size of its bar.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public float value { get; set; }

	public float barSize { get; set; }
}
