/*
 * Backpack model of eight stacks with a currency total counted from stacks of the trader currency
 * item. Replacing the stacks raises OnBackpackItemsChanged, then recounts the currency and raises
 * OnCurrencyChanged only when the total differs.
 */
using System;

public class XUiM_PlayerInventory
{
	ItemStack[] backpack = new ItemStack[8];
	int currency;

	public event Action OnBackpackItemsChanged;
	public event Action OnCurrencyChanged;

	public XUiM_PlayerInventory()
	{
		for (int i = 0; i < backpack.Length; i++)
		{
			backpack[i] = ItemStack.Empty.Clone();
		}
	}

	public int CurrencyAmount
	{
		get { return currency; }
	}

	public ItemStack[] GetBackpackItemStacks()
	{
		return backpack;
	}

	public void SetBackpackItemStacks(ItemStack[] _stacks)
	{
		backpack = _stacks;
		if (OnBackpackItemsChanged != null)
		{
			OnBackpackItemsChanged();
		}
		RefreshCurrency();
	}

	public void SortStacks()
	{
		ItemStack[] sorted = (ItemStack[])backpack.Clone();
		// Empty stacks sort last, because false compares below true; the rest sort by ordinal item
		// name, so "Axe" comes before "axe".
		Array.Sort(sorted, (a, b) => a.IsEmpty() || b.IsEmpty() ? a.IsEmpty().CompareTo(b.IsEmpty()) : string.CompareOrdinal(ItemClass.GetForId(a.itemValue.type).Name, ItemClass.GetForId(b.itemValue.type).Name));
		SetBackpackItemStacks(sorted);
	}

	public void RefreshCurrency()
	{
		int amount = 0;
		foreach (ItemStack stack in backpack)
		{
			if (!stack.IsEmpty() && ItemClass.GetForId(stack.itemValue.type).Name == TraderInfo.CurrencyItem)
			{
				amount += stack.count;
			}
		}
		if (amount != currency)
		{
			currency = amount;
			if (OnCurrencyChanged != null)
			{
				OnCurrencyChanged();
			}
		}
	}
}
