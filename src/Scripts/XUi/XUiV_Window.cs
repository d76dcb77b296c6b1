public class XUiV_Window : XUiView
{
	public Vector2i Position { get; set; }
}
