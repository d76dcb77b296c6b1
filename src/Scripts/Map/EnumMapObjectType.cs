public enum EnumMapObjectType
{
	Entity,
	SleepingBag,
	MapMarker,
	Backpack,
	Quest,
	TreasureChest,
	VendingMachine,
	SupplyDrop
}
