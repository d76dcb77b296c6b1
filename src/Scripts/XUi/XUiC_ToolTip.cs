/// <summary>
/// The last tooltip to be initialized becomes Current. Setting null or empty text hides its parent,
/// and any other text shows it.
/// </summary>
public class XUiC_ToolTip : XUiController
{
	public static XUiC_ToolTip Current;

	public string ToolTip
	{
		get { return ((XUiV_Label)ViewComponent).Text; }
		set
		{
			((XUiV_Label)ViewComponent).Text = value;
			Parent.ViewComponent.IsVisible = !string.IsNullOrEmpty(value);
		}
	}

	public override void Init()
	{
		base.Init();
		Current = this;
	}
}
