/*
 * Registers a map icon prefab and five white mask textures as resources. It adds commands to move
 * the local player, add spawn points, fill chunks with a colour, and set game stats. A resolver
 * turns "path/x,y" into a texture view plus pixel coordinates. Show handlers print map labels,
 * popup visibility, icon lists, and texture pixel counts or single pixels; the last handler
 * consumes the tuple the resolver produces.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class MapScene
{
	public static void AddAssets()
	{
		GameObject icon = new GameObject("MapIcon");
		WidgetScene.Add(A.WO.CC(69069), icon.transform, 0f, 0f).AddComponent<UISprite>().gameObject.AddComponent<TweenAlpha>();
		WidgetScene.Add(A.WO.CC(182013), icon.transform, 0f, 0f).AddComponent<UILabel>().gameObject.SetActive(false);
		Resources.Register(A.WO.CC(235135), icon);
		Texture2D mask = new Texture2D(16, 16, TextureFormat.ARGB32, false);
		// 256 opaque white pixels fill the 16x16 mask.
		mask.SetPixels32(Enumerable.Repeat(new Color32(255, 255, 255, 255), 256).ToArray());
		foreach (int id in new[] { 235182, 235225, 235268, 235311, 235354 })
		{
			Resources.Register(A.WO.CC(id), mask);
		}
	}

	public static void Build(Host _host)
	{
		_host.AddCommand("player", a =>
		{
			// The player is repositioned and then respawned by teleport.
			Player().SetPosition(new Vector3(Host.Float(a[0]), Host.Float(a[1]), Host.Float(a[2])));
			Player().Respawn(RespawnType.Teleport);
			return _host.RunFrames(1);
		});
		_host.AddCommand("spawnpoint", a =>
		{
			Player().SpawnPoints.Add(new Vector3i(int.Parse(a[0]), int.Parse(a[1]), int.Parse(a[2])));
			return "";
		});
		_host.AddCommand("explore", a =>
		{
			// The third argument is hex RGB. It is packed as 5-5-5 by keeping the top five bits of
			// each channel: "ff8000" gives 31<<10 | 16<<5 | 0 = 32256.
			int rgb = int.Parse(a[2], NumberStyles.HexNumber);
			ushort color = (ushort)((rgb >> 19 & 31) << 10 | (rgb >> 11 & 31) << 5 | (rgb >> 3 & 31));
			// Chunk coordinates come from the first two arguments, and the chunk gets 256 copies
			// of the colour.
			Player().ChunkObserver.mapDatabase.Add(WorldChunkCache.MakeChunkKey(int.Parse(a[0]), int.Parse(a[1])), Enumerable.Repeat(color, 256).ToArray());
			return "";
		});
		_host.AddCommand("gamestat", a =>
		{
			GameStats.Set((EnumGameStats)Enum.Parse(typeof(EnumGameStats), a[0]), bool.Parse(a[1]));
			return "";
		});
		// Tried before the earlier resolvers; it calls back into Resolve for the part before the
		// last slash.
		_host.AddResolver(p => Pixel(_host, p));
		_host.AddShow(o => o is XUiC_MapArea ? Labels((XUiC_MapArea)o) : null);
		_host.AddShow(o => o is XUiC_MapPopup ? (((XUiC_MapPopup)o).ViewComponent.UiTransform.gameObject.activeInHierarchy ? "visible at " + ((XUiV_Window)((XUiC_MapPopup)o).ViewComponent).Position.x + "," + ((XUiV_Window)((XUiC_MapPopup)o).ViewComponent).Position.y : "hidden") : null);
		_host.AddShow(o => o is XUiController && ((XUiController)o).ViewComponent.UiTransform.GetComponent<UIPanel>() != null ? Icons(((XUiController)o).ViewComponent.UiTransform) : null);
		_host.AddShow(o => o is XUiController && ((XUiController)o).ViewComponent is XUiV_Texture ? Texture((XUiV_Texture)((XUiController)o).ViewComponent, -1, -1) : null);
		_host.AddShow(o => o is ValueTuple<XUiV_Texture, int, int> ? Texture(((ValueTuple<XUiV_Texture, int, int>)o).Item1, ((ValueTuple<XUiV_Texture, int, int>)o).Item2, ((ValueTuple<XUiV_Texture, int, int>)o).Item3) : null);
	}

	static EntityPlayer Player()
	{
		if (GameManager.Instance.World == null)
		{
			throw new HostException("no game running");
		}
		return GameManager.Instance.World.GetLocalPlayer();
	}

	static object Pixel(Host _host, string _path)
	{
		// For "Window/Map/12,34", the prefix is "Window/Map" and the tail gives x 12, y 34.
		// Without a slash or two comma parts, it returns null before resolving anything.
		int slash = _path.LastIndexOf('/');
		string[] xy = _path.Substring(slash + 1).Split(',');
		if (slash < 0 || xy.Length != 2 || !(_host.Resolve(_path.Substring(0, slash)) is XUiController))
		{
			return null;
		}
		XUiV_Texture view = ((XUiController)_host.Resolve(_path.Substring(0, slash))).ViewComponent as XUiV_Texture;
		// A non-texture view also yields null, so other resolvers can still answer.
		return view == null ? null : (object)(view, int.Parse(xy[0]), int.Parse(xy[1]));
	}

	static string Labels(XUiC_MapArea _map)
	{
		XUiV_Label[] labels = new[] { 235504, 235523, 235565, 235611 }.Select(id => (XUiV_Label)_map.GetChildById(A.WO.CC(id)).ViewComponent).ToArray();
		float zoom = Shader.GetGlobalVector(A.WO.CC(235671)).z * 2080f / 336f;
		// Only active labels with text are listed, as "id text", and the zoom follows with at most
		// two decimals.
		return string.Join("; ", labels.Where(l => l.UiTransform.gameObject.activeSelf && !string.IsNullOrEmpty(l.Text)).Select(l => l.id + " " + l.Text)) + "; zoom " + zoom.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Each child of the panel is described by its sprite name, its label text when that label is
	/// active, and its local position truncated to integers.
	/// </summary>
	static string Icons(Transform _pan)
	{
		return string.Join("; ", Enumerable.Range(0, _pan.childCount).Select(i => _pan.GetChild(i)).Select(t =>
		{
			UILabel label = t.Find(A.WO.CC(182013)).GetComponent<UILabel>();
			return t.Find(A.WO.CC(69069)).GetComponent<UISprite>().spriteName + (label.gameObject.activeSelf ? " " + label.text : "") + " at " + (int)t.localPosition.x + "," + (int)t.localPosition.y;
		}));
	}

	static string Texture(XUiV_Texture _view, int _x, int _y)
	{
		// Returning null when the fog texture is absent lets other show handlers try.
		if (_view.Material.GetTexture(A.WO.CC(208910)) == null)
		{
			return null;
		}
		Color32[] map = ((Texture2D)_view.Material.GetTexture(A.WO.CC(71203))).GetPixels32();
		Color32[] fog = ((Texture2D)_view.Material.GetTexture(A.WO.CC(208910))).GetPixels32();
		if (_x < 0)
		{
			// Without coordinates, counts fully opaque map pixels and fog pixels with any alpha.
			return "map " + map.Count(c => c.a == 255) + " px, fog " + fog.Count(c => c.a > 0) + " px";
		}
		// Rows are 2080 pixels wide, so (3,2) reads index 3 + 2*2080 = 4163. An opaque map pixel
		// prints as hex, otherwise "none".
		Color32 m = map[_x + _y * 2080];
		return (m.a == 255 ? m.r.ToString("x2") + m.g.ToString("x2") + m.b.ToString("x2") : "none") + " fog " + fog[_x + _y * 2080].a;
	}
}
