public class XUiC_WindowNonPagingHeader : XUiController
{
	public void SetHeader(string _header)
	{
		((XUiV_Label)ViewComponent).Text = _header;
	}
}
