// Stand-in for NGUI's UISprite: a widget showing a sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
	public float alpha { get; set; } = 1f;

	public string spriteName { get; set; }

	public int depth { get; set; }

	public Color color { get; set; } = Color.white;
}
