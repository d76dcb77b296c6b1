public class XUiC_ItemInfoWindow : XUiController
{
}
