/*
 * Creates the GameManager and a UI root with one inactive child per EnumNGUIWindow name. It fills
 * the options-select and score-board windows with buttons, labels and eight score rows before
 * attaching their window components. It adds a window resolver and commands to open or close
 * windows, start a local game, and add or update scored players. Show handlers report window state
 * and score list text.
 */
using System;
using System.Linq;
using UnityEngine;

public static class ShellScene
{
	public static void Build(Host _host)
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		GameObject root = new GameObject("UIRoot");
		root.AddComponent<NGUIWindowManager>();
		foreach (string name in Enum.GetNames(typeof(EnumNGUIWindow)))
		{
			// Children are named after the enum values, which the Find calls below rely on.
			WidgetScene.Add(name, root.transform, 0f, 0f).SetActive(false);
		}
		Transform options = root.transform.Find("OptionsSelect");
		foreach (int id in new[] { 310165, 310188, 310205, 310228, 310247, 298824 })
		{
			WidgetScene.Add(A.WO.CC(id), options, 0f, 0f).AddComponent<NGuiButtonOnClickHandler>();
		}
		options.gameObject.AddComponent<NGuiWdwOptionsSelect>();
		Transform board = root.transform.Find("ScoreBoard");
		WidgetScene.Add(A.WO.CC(310333), board, 0f, 0f).AddComponent<UILabel>();
		WidgetScene.Add(A.WO.CC(310354), board, 0f, 0f).AddComponent<UILabel>();
		GameObject list = WidgetScene.Add(A.WO.CC(310377), board, 0f, 0f);
		list.AddComponent<ScoreListMono>();
		for (int i = 1; i <= 8; i++)
		{
			// The rows sit 20 units apart, from y -20 down to -160.
			WidgetScene.Add("Row" + i, list.transform, 0f, -20f * i).AddComponent<UILabel>();
		}
		board.gameObject.AddComponent<AudioSource>();
		board.gameObject.AddComponent<NGuiWdwScoreBoard>();
		_host.AddResolver(FindWindow);
		// Reports open or closed only when the object is the window the manager returns for that
		// name.
		_host.AddShow(o => o is GameObject && Enum.IsDefined(typeof(EnumNGUIWindow), ((GameObject)o).name) && FindWindow(((GameObject)o).name) == o ? (((GameObject)o).activeSelf ? "open" : "closed") : null);
		_host.AddShow(o => o is ScoreListMono ? string.Join(", ", ((ScoreListMono)o).GetComponentsInChildren<UILabel>().Select(l => l.text).Where(t => t.Length > 0)) : null);
		_host.AddCommand("open", a => Window(_host, a[0], true));
		_host.AddCommand("close", a => Window(_host, a[0], false));
		_host.AddCommand("startgame", a =>
		{
			GameManager.Instance.StartLocalGame();
			return _host.RunFrames(1);
		});
		_host.AddCommand("addplayer", a => AddPlayer(a[0], int.Parse(a[1])));
	}

	static object FindWindow(string _path)
	{
		// The first segment must name an EnumNGUIWindow and the rest is a child path. Null is
		// returned for other names, a missing manager or a missing child.
		string[] parts = _path.Split('/', 2);
		if (!Enum.IsDefined(typeof(EnumNGUIWindow), parts[0]) || NGUIWindowManager.Instance == null)
		{
			return null;
		}
		Transform t = NGUIWindowManager.Instance.GetWindow((EnumNGUIWindow)Enum.Parse(typeof(EnumNGUIWindow), parts[0]));
		t = parts.Length == 1 ? t : t.Find(parts[1]);
		return t != null ? t.gameObject : null;
	}

	static string Window(Host _host, string _name, bool _open)
	{
		// Either an NGUI window name or an XUi window group name is accepted.
		if (!Enum.IsDefined(typeof(EnumNGUIWindow), _name) && !XUi.Instance.WindowGroups.ContainsKey(_name))
		{
			throw new HostException("no window " + _name);
		}
		if (_open)
		{
			GameManager.Instance.windowManager.Open(_name, true, false, true);
		}
		else
		{
			GameManager.Instance.windowManager.Close(_name);
		}
		return _host.RunFrames(1);
	}

	static string AddPlayer(string _name, int _score)
	{
		World world = GameManager.Instance.World;
		if (world == null)
		{
			throw new HostException("no game running");
		}
		// A player with the same name only has its score updated; a new one gets id count + 1, so
		// with two players it gets id 3.
		EntityPlayer player = world.Players.dict.Values.FirstOrDefault(p => p.EntityName == _name);
		if (player == null)
		{
			player = new EntityPlayer { entityId = world.Players.dict.Count + 1, EntityName = _name };
			world.Players.dict[player.entityId] = player;
		}
		player.Score = _score;
		return "";
	}
}
