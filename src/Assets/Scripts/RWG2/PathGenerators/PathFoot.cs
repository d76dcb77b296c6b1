/*
 * Foot path type; serialization stores only whether a path is of this type.
 */
namespace RWG2.PathGenerators
{
	public class PathFoot : PathAbstract
	{
	}
}
