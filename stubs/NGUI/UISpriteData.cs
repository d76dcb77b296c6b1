// Stand-in for NGUI's UISpriteData: a named sprite of an atlas.
public class UISpriteData
{
	public string name;
}
