/*
 * One cave tunnel as an ordered list of points appended by CaveSystem.
 */
using System.Collections.Generic;

namespace RWG2
{
	public class CaveAbstract
	{
		public List<CavePoint> Points = new List<CavePoint>();
	}
}
