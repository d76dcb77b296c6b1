/// <summary>
/// An item value with a count. A stack with a count below 1 or item type 0 counts as empty, and
/// Clone deep-copies the item value.
/// </summary>
public class ItemStack
{
	public static ItemStack Empty = new ItemStack(new ItemValue(), 0);
	public ItemValue itemValue;
	public int count;

	public ItemStack(ItemValue _itemValue, int _count)
	{
		itemValue = _itemValue;
		count = _count;
	}

	public ItemStack Clone()
	{
		return new ItemStack(itemValue.Clone(), count);
	}

	public bool IsEmpty()
	{
		return count < 1 || itemValue.type == 0;
	}
}
