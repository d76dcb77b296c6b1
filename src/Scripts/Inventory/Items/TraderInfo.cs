/// <summary>
/// Holds the currency item name in a mutable static field.
/// </summary>
public class TraderInfo
{
	public static string CurrencyItem = "casinoCoin";
}
