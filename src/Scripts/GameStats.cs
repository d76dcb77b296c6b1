/*
 * Process-wide store of boxed runtime values by key. A key that was never set reads as 0 or false.
 */
using System.Collections.Generic;

public static class GameStats
{
	private static readonly Dictionary<EnumGameStats, object> values = new Dictionary<EnumGameStats, object>();

	public static void Set(EnumGameStats _stat, object _value)
	{
		values[_stat] = _value;
	}

	public static int GetInt(EnumGameStats _stat)
	{
		return values.TryGetValue(_stat, out object value) ? (int)value : 0;
	}

	public static bool GetBool(EnumGameStats _stat)
	{
		return values.TryGetValue(_stat, out object value) && (bool)value;
	}
}
