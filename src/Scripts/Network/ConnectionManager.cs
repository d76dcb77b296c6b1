/// <summary>
/// Joins servers and sends packages. Connect records the server and tries to join with the password
/// cached for its address, if any. On a password answer it opens the password window: submitting
/// saves the password and calls Connect again, and cancelling returns to the connect window. Any
/// other failure records whether anti-cheat was the reason, logs it and reopens the connect window.
/// </summary>
public class ConnectionManager : SingletonMonoBehaviour<ConnectionManager>
{
	public GameServerInfo LastGameServerInfo;

	public void Connect(GameServerInfo _info)
	{
		LastGameServerInfo = _info;
		GUIWindowManager windows = GameManager.Instance.windowManager;
		GameServer.Answer answer = GameServer.Join(_info.GetValue(GameInfoString.IP), _info.GetValue(GameInfoInt.Port), _info.GetPassword());
		if (answer == GameServer.Answer.Joined)
		{
			Log.Out("Connected to " + _info);
			return;
		}
		if (answer == GameServer.Answer.PasswordWanted || answer == GameServer.Answer.WrongPassword)
		{
			_info.SetValue(GameInfoBool.IsPasswordProtected, true);
			windows.Open(EnumNGUIWindow.ServerPassword.ToString(), true, false);
			NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ServerPassword).GetComponent<NGuiWdwServerPassword>().SetPasswordWindow(answer == GameServer.Answer.WrongPassword, _info.GetPassword(), delegate(string _password)
			{
				_info.SavePassword(_password);
				Connect(_info);
			}, delegate
			{
				windows.Open(EnumNGUIWindow.ConnectToServer.ToString(), true, false);
			});
			return;
		}
		_info.SetValue(GameInfoBool.EACEnabled, answer == GameServer.Answer.AntiCheatRequired);
		Log.Out(answer == GameServer.Answer.AntiCheatRequired ? "Refused by " + _info + ": the server requires anti-cheat" : "No server at " + _info);
		windows.Open(EnumNGUIWindow.ConnectToServer.ToString(), true, false);
	}

	public void SendToServer(NetPackage _package, bool _flush)
	{
		if (!GameServer.Send(_package))
		{
			// Only logs when sending fails; the package is neither queued nor retried.
			Log.Warning("Not connected to a server: {0} not sent", _package.GetType().Name);
		}
	}
}
