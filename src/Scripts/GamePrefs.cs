/*
 * Process-wide settings store with change listeners. The typed getters cast the stored object, and
 * each Set stores the value, then notifies every listener with the changed key.
 */
using System.Collections.Generic;

public static class GamePrefs
{
	/// <summary>
	/// Every key has a default here, so the getters always find their key.
	/// </summary>
	private static readonly Dictionary<EnumGamePrefs, object> values = new Dictionary<EnumGamePrefs, object>
	{
		{ EnumGamePrefs.GameName, "MyGame" },
		{ EnumGamePrefs.ConnectToServerIP, string.Empty },
		{ EnumGamePrefs.ConnectToServerPort, 26900 },
		{ EnumGamePrefs.DebugMenuEnabled, false },
		{ EnumGamePrefs.UserDataFolder, System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "GameUserData") }
	};
	private static readonly List<IGamePrefsChangedListener> listeners = new List<IGamePrefsChangedListener>();

	public static void AddChangeListener(IGamePrefsChangedListener _listener)
	{
		listeners.Add(_listener);
	}

	public static void RemoveChangeListener(IGamePrefsChangedListener _listener)
	{
		listeners.Remove(_listener);
	}

	public static string GetString(EnumGamePrefs _pref)
	{
		return (string)values[_pref];
	}

	public static int GetInt(EnumGamePrefs _pref)
	{
		return (int)values[_pref];
	}

	public static bool GetBool(EnumGamePrefs _pref)
	{
		return (bool)values[_pref];
	}

	public static void Set(EnumGamePrefs _pref, int _value)
	{
		set(_pref, _value);
	}

	public static void Set(EnumGamePrefs _pref, string _value)
	{
		set(_pref, _value);
	}

	private static void set(EnumGamePrefs _pref, object _value)
	{
		values[_pref] = _value;
		// Listeners that are Unity objects already destroyed compare equal to null and are pruned
		// before notifying.
		listeners.RemoveAll(l => l is UnityEngine.Object && !(UnityEngine.Object)l);
		// A copy is iterated so that a listener may add or remove listeners while it is being
		// notified.
		foreach (IGamePrefsChangedListener listener in listeners.ToArray())
		{
			listener.OnGamePrefChanged(_pref);
		}
	}
}
