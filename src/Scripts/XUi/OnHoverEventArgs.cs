/// <summary>
/// Hover event data carrying the flag that was passed to Hovered.
/// </summary>
public class OnHoverEventArgs
{
	public bool IsOver;
}
