// Stand-in for the game's dedicated servers: servers registered in-process by address and port, each with an optional password and an anti-cheat flag; no network traffic.
using System.Collections.Generic;

public class GameServer
{
	public enum Answer
	{
		Joined,
		PasswordWanted,
		WrongPassword,
		AntiCheatRequired,
		NoServer
	}

	static Dictionary<string, GameServer> servers = new Dictionary<string, GameServer>();

	public static GameServer Current { get; private set; }

	public string Password = "";
	public bool AntiCheat;
	public List<object> Received = new List<object>();

	public static void Clear()
	{
		servers.Clear();
		Current = null;
	}

	public static void Register(string _address, int _port, string _password, bool _antiCheat)
	{
		servers[_address + ":" + _port] = new GameServer { Password = _password ?? "", AntiCheat = _antiCheat };
	}

	public static Answer Join(string _address, int _port, string _password)
	{
		GameServer server;
		Current = null;
		if (!servers.TryGetValue(_address + ":" + _port, out server))
		{
			return Answer.NoServer;
		}
		if (server.AntiCheat)
		{
			return Answer.AntiCheatRequired;
		}
		if (server.Password.Length > 0 && server.Password != _password)
		{
			return string.IsNullOrEmpty(_password) ? Answer.PasswordWanted : Answer.WrongPassword;
		}
		Current = server;
		return Answer.Joined;
	}

	public static bool Send(object _package)
	{
		if (Current != null)
		{
			Current.Received.Add(_package);
		}
		return Current != null;
	}
}
