/*
 * One prefab entry of a spawn rule, capped by Max and tracked by Count.
 */
namespace RWG2
{
	public class PrefabRule
	{
		public string Name;

		public HubCell.TownshipType Township;

		public HubCell.LotType LotType;

		public int Max;

		public int Count;
	}
}
