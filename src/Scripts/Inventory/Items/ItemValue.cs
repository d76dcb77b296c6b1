/// <summary>
/// Per-item state whose Clone copies every field and recursively clones each part, so a clone
/// shares no part objects.
/// </summary>
public class ItemValue
{
	public int type;
	public int Quality;
	public float UseTimes;
	public int MaxUseTimes;
	public ItemValue[] Parts = new ItemValue[0];

	public ItemValue Clone()
	{
		ItemValue clone = (ItemValue)MemberwiseClone();
		clone.Parts = System.Array.ConvertAll(Parts, p => p.Clone());
		return clone;
	}
}
