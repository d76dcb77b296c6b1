// Stand-in for NGUI's UIWidget: a UI element of a size centred on its position.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width { get; set; }

	public int height { get; set; }
}
