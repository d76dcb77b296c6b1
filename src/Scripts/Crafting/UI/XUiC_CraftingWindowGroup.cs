/// <summary>
/// Publishes the group's ID in a mutable static string.
/// </summary>
public static class XUiC_CraftingWindowGroup
{
	public static string ID = "crafting";
}
