/*
 * Chooses which PathAbstract subclass HubGenerationHelper creates.
 */
namespace RWG2.PathGenerators
{
	public enum PathType
	{
		Highway,
		Foot
	}
}
