/*
 * Holds a server's string, int and bool values by key, reading unset keys as empty, 0 or false.
 * Passwords are cached process-wide by address.
 */
using System.Collections.Generic;

public class GameServerInfo
{
	/// <summary>
	/// Keyed by ToString, so every info with the same IP and port shares one password, and infos
	/// without an IP all share one entry.
	/// </summary>
	static Dictionary<string, string> passwords = new Dictionary<string, string>();

	Dictionary<GameInfoString, string> strings = new Dictionary<GameInfoString, string>();
	Dictionary<GameInfoInt, int> ints = new Dictionary<GameInfoInt, int>();
	Dictionary<GameInfoBool, bool> bools = new Dictionary<GameInfoBool, bool>();

	public string GetValue(GameInfoString _key)
	{
		string value;
		return strings.TryGetValue(_key, out value) ? value : string.Empty;
	}

	public int GetValue(GameInfoInt _key)
	{
		int value;
		ints.TryGetValue(_key, out value);
		return value;
	}

	public bool GetValue(GameInfoBool _key)
	{
		bool value;
		bools.TryGetValue(_key, out value);
		return value;
	}

	public void SetValue(GameInfoString _key, string _value)
	{
		// Null is stored as empty, so GetValue for strings never returns null.
		strings[_key] = _value ?? string.Empty;
	}

	public void SetValue(GameInfoInt _key, int _value)
	{
		ints[_key] = _value;
	}

	public void SetValue(GameInfoBool _key, bool _value)
	{
		bools[_key] = _value;
	}

	public void SavePassword(string _password)
	{
		passwords[ToString()] = _password;
	}

	public string GetPassword()
	{
		string password;
		return passwords.TryGetValue(ToString(), out password) ? password : string.Empty;
	}

	public bool IsPasswordCached()
	{
		// An empty saved password counts as not cached.
		return GetPassword().Length > 0;
	}

	public override string ToString()
	{
		return GetValue(GameInfoString.IP).Length == 0 ? string.Empty : GetValue(GameInfoString.IP) + ":" + GetValue(GameInfoInt.Port);
	}
}
