/// <summary>
/// Publishes the group's ID in a mutable static string.
/// </summary>
public static class XUiC_DisassembleWindowGroup
{
	public static string ID = "disassemble";
}
