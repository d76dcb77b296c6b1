/*
 * String-keyed data store shared by context menus; Reset empties it.
 */
using System.Collections.Generic;

public class CraftDataHolder : Dictionary<string, object>
{
	public void Reset()
	{
		Clear();
	}
}
