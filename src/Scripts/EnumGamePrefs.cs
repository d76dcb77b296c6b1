/// <summary>
/// Keys for the settings stored in GamePrefs.
/// </summary>
public enum EnumGamePrefs
{
	GameName,
	ConnectToServerIP,
	ConnectToServerPort,
	DebugMenuEnabled,
	UserDataFolder
}
