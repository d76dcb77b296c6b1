/// <summary>
/// Identifies a block by name; hub rules use it as path material.
/// </summary>
public struct BlockValue
{
	public string Name;
}
