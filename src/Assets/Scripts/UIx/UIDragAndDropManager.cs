/// <summary>
/// Holds the OnRightClick message name as a constant.
/// </summary>
public static class UIDragAndDropManager
{
	public const string SMMOnRightClick = "OnRightClick";
}
