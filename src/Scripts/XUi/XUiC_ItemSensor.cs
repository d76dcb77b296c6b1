public class XUiC_ItemSensor : XUiController
{
	public static string ID = "itemSensor";
}
