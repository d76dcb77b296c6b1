// Stand-in for NGUI's UISprite: a widget showing a sprite of an atlas.
public class UISprite : UIWidget
{
	public float alpha { get; set; } = 1f;
}
