// Stand-in for UMA's SlotData: one named part of an avatar.
namespace UMA
{
	public class SlotData
	{
		public string slotName;
	}
}
