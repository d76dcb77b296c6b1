// Stand-in for NGUI's BetterList: a list.
using System.Collections.Generic;

public class BetterList<T> : List<T>
{
}
