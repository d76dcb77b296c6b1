/*
 * Wraps the array of blocked areas a hub generator publishes for its cell.
 */
namespace RWG2
{
	public class HubPathNodeData
	{
		public HubCell.HubPathNode[] HubPathNodes;
	}
}
