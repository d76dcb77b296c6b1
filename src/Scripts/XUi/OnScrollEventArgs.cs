/// <summary>
/// Scroll event data carrying the delta passed to Scrolled.
/// </summary>
public class OnScrollEventArgs
{
	public float Delta;
}
