/*
 * Builds the child widgets of the connect-to-server window and the server password window: inputs
 * bound to game prefs, buttons, labels, internet and favourites server lists, and hidden password
 * and anti-cheat panels. The window components are attached only after their children exist. A
 * "server" command registers a game server, and a show handler prints a server list's page. Helper
 * methods create named children: buttons with a 50x20 box, inputs with a 150x20 box and a child
 * label, and panels at the parent's origin.
 */
using System;
using UnityEngine;

public static class ConnectScene
{
	public static void Build(Host _host)
	{
		// Empties the server registry so that only servers added by the "server" command are
		// present.
		GameServer.Clear();
		WidgetScene.Add("_MainLogo", null, 640f, 640f);
		Transform w = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ConnectToServer);
		Input(w, "tbServerIP", 0f, 200f).gameObject.AddComponent<NGuiInputGamePref>().pref = EnumGamePrefs.ConnectToServerIP;
		NGuiInputGamePref port = Input(w, "tbServerPort", 200f, 200f).gameObject.AddComponent<NGuiInputGamePref>();
		port.pref = EnumGamePrefs.ConnectToServerPort;
		port.isInt = true;
		Input(w, "serverFilter", 0f, 160f);
		// x is incremented before each use, so the nine buttons land at -240, -180, … up to 240.
		float x = -300f;
		foreach (string name in new[] { "btn_OK", "btn_Cancel", "BtnRefresh", "BtnPrevPage", "BtnNextPage", "BtnFirstPage", "BtnLastPage", "BtnFavoriteAdd", "BtnFilter" })
		{
			Button(w, name, x += 60f, -250f);
		}
		Label(Button(w, "BtnHistoryFavorites", 300f, 250f), "Label", "xuiConnectPanelToggleFavorites");
		Label(w, "lblPaging", "Internet");
		// The same UIButton is handed to both server lists as their refresh button.
		UIButton refresh = w.Find("BtnRefresh").gameObject.AddComponent<UIButton>();
		List(w, "InternetServerList", false, refresh);
		// The favourites list starts inactive, so the internet list is the visible one.
		List(w, "FavoritesList", true, refresh).gameObject.SetActive(false);
		Transform back = Panel(w, "PasswordBack");
		Label(Panel(back, "passwordPrompt"), "Label", "This server needs a password");
		Label(Panel(back, "badPasswordPrompt"), "Label", "Wrong password");
		Input(back, "passwordInput", 0f, 0f);
		Button(back, "MaxPlayerNumberBg", -40f, -40f);
		Button(back, "btnPasswordCancel", 40f, -40f);
		back.gameObject.SetActive(false);
		Transform antiCheat = Panel(w, "PasswordPanel");
		Label(antiCheat, "Message", "This server requires anti-cheat");
		Button(antiCheat, "MaxPlayerNumberBg", 0f, -40f);
		antiCheat.gameObject.SetActive(false);
		w.gameObject.AddComponent<NGuiWdwConnectToServer>();
		Transform p = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ServerPassword);
		Button(p, A.WO.CC(299354), -40f, -40f);
		Button(p, A.WO.CC(299381), 40f, -40f);
		Label(Panel(p, A.WO.CC(299744)), "Label", "This server needs a password");
		Label(Panel(p, A.WO.CC(299769)), "Label", "Wrong password");
		Input(p, A.WO.CC(299686), 0f, 0f);
		p.gameObject.AddComponent<NGuiWdwServerPassword>();
		_host.AddCommand("server", a => Server(a));
		// CurrentPage is zero-based, so page 0 of 3 prints "page 1/3".
		_host.AddShow(o => o is MonoGameBrowserServerList ? "page " + (((MonoGameBrowserServerList)o).CurrentPage + 1) + "/" + ((MonoGameBrowserServerList)o).TotalPageCount : null);
	}

	static Transform Button(Transform _parent, string _name, float _x, float _y)
	{
		return WidgetScene.AddBox<NGuiButtonOnClickHandler>(WidgetScene.Add(_name, _parent, _x, _y), 50f, 20f).transform;
	}

	static Transform Panel(Transform _parent, string _name)
	{
		return WidgetScene.Add(_name, _parent, 0f, 0f).transform;
	}

	static void Label(Transform _parent, string _name, string _text)
	{
		WidgetScene.Add(_name, _parent, 0f, 0f).AddComponent<UILabel>().text = _text;
	}

	static UIInput Input(Transform _parent, string _name, float _x, float _y)
	{
		UIInput input = WidgetScene.AddBox<UIInput>(WidgetScene.Add(_name, _parent, _x, _y), 150f, 20f);
		input.label = WidgetScene.Add("Label", input.transform, 0f, 0f).AddComponent<UILabel>();
		return input;
	}

	static Transform List(Transform _parent, string _name, bool _favorites, UIButton _refresh)
	{
		Transform list = Panel(_parent, _name);
		// Three empty label rows are created under each list.
		for (int i = 0; i < 3; i++)
		{
			Label(list, "Row" + i, string.Empty);
		}
		MonoGameBrowserServerList servers = list.gameObject.AddComponent<MonoGameBrowserServerList>();
		servers.favorites = _favorites;
		servers.refreshButton = _refresh;
		return list;
	}

	static string Server(string[] _args)
	{
		// Expects the host, the port, then optional "password=…" and "eac" in any order after
		// them.
		string password = Array.Find(_args, s => s.StartsWith("password="));
		// Substring(9) removes the nine-character "password=" prefix, so "password=abc" gives
		// "abc". IndexOf returns -1 when "eac" is absent, and "> 1" counts it only after host and
		// port. A missing or non-numeric port throws and is reported as bad arguments.
		GameServer.Register(_args[0], int.Parse(_args[1]), password == null ? null : password.Substring(9), Array.IndexOf(_args, "eac") > 1);
		return "server " + _args[0] + ":" + _args[1];
	}
}
