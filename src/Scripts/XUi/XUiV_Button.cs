public class XUiV_Button : XUiView
{
}
