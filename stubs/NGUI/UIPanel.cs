// Stand-in for NGUI's UIPanel: a group of widgets drawn at its depth and sorting order.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }

	public int sortingOrder { get; set; }
}
