/*
 * Road type that HGAbstract.Read creates for every path not flagged as foot.
 */
namespace RWG2.PathGenerators
{
	public class PathHighway : PathAbstract
	{
	}
}
