public interface IGamePrefsChangedListener
{
	void OnGamePrefChanged(EnumGamePrefs _gamePrefEnum);
}
