/*
 * Builds a hidden info popup and a HUD container for buff icons. It registers a "buff" command
 * that gives the local player a named buff and adds an icon for it under the HUD. A show handler
 * prints the popup's header and content text while the popup is active. The HudBuffIcons component
 * on the HUD removes icons whose buff the player no longer has.
 */
using UnityEngine;

public static class BuffScene
{
	public static void Build(Host _host)
	{
		GameObject popup = WidgetScene.Add("InfoPopup", null, 640f, 500f);
		WidgetScene.Add("Header", popup.transform, 0f, 20f).AddComponent<UILabel>();
		WidgetScene.Add("Content", popup.transform, 0f, 0f).AddComponent<UILabel>();
		popup.AddComponent<NGuiWdwInfoPopup>().Hide();
		GameObject hud = WidgetScene.Add("HUD", null, 100f, 40f);
		hud.AddComponent<HudBuffIcons>();
		WidgetScene.Add("Background", hud.transform, 0f, 0f).AddComponent<UISprite>();
		// a[0] is the buff name, and a second argument "hud" marks the icon as a HUD icon; with no
		// arguments the lookup throws and Host reports bad arguments.
		_host.AddCommand("buff", a => Give(_host, hud.transform, a[0], a.Length > 1 && a[1] == "hud"));
		_host.AddShow(o => o is NGuiWdwInfoPopup ? (popup.activeSelf ? popup.transform.Find("Header").GetComponent<UILabel>().text + "\n" + popup.transform.Find("Content").GetComponent<UILabel>().text : "hidden") : null);
	}

	static string Give(Host _host, Transform _hud, string _name, bool _hudIcon)
	{
		if (GameManager.Instance.World == null)
		{
			throw new HostException("no game started");
		}
		EntityPlayerLocal player = GameManager.Instance.World.GetLocalPlayer();
		Buff buff = Buff.FromXml(_name, player.Stats);
		if (buff == null)
		{
			throw new HostException("no buff " + _name);
		}
		player.Buffs.Add(buff);
		// The x offset is computed before the new child is parented. With only Background under
		// the HUD, childCount is 1 and the first icon lands at x 40, the next at 80.
		GameObject go = WidgetScene.Add(_name, _hud, 40f * _hud.childCount, 0f);
		// Kept inactive while the sprite and icon are added and buff and IsHudIcon are set, and
		// activated only afterwards.
		go.SetActive(false);
		go.AddComponent<UISprite>();
		NguiBuffIcon icon = WidgetScene.AddBox<NguiBuffIcon>(go, 32f, 32f);
		icon.buff = buff;
		icon.IsHudIcon = _hudIcon;
		go.SetActive(true);
		return _host.RunFrames(1);
	}
}
