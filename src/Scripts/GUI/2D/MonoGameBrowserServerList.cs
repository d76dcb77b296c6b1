// The server browser's lists: favourites persist in a file of the user data folder; the internet list has no master server here and stays empty.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One component serves both lists, with favorites choosing which. The row labels are this object's
/// children, one per visible server.
/// </summary>
public class MonoGameBrowserServerList : MonoBehaviour
{
	public bool favorites;
	public UIButton refreshButton;
	/// <summary>
	/// servers holds everything loaded, and shown is the filtered subset that the pages index into.
	/// </summary>
	List<GameServerInfo> servers = new List<GameServerInfo>();
	List<GameServerInfo> shown = new List<GameServerInfo>();
	int page;

	public int CurrentPage
	{
		get { return page; }
		set
		{
			// Clamps the page into 0..TotalPageCount-1 and redraws, so paging past either end
			// stays on the first or last page.
			page = Mathf.Clamp(value, 0, TotalPageCount - 1);
			PopulateServerListView();
		}
	}

	public int TotalPageCount
	{
		// Rounds shown servers over rows up, with at least 1 page. For example, 25 servers on 10
		// rows give (25+9)/10 = 3 pages, and no servers give 1 page.
		get { return Math.Max(1, (shown.Count + transform.childCount - 1) / transform.childCount); }
	}

	string FavoritesFile
	{
		get { return Path.Combine(GamePrefs.GetString(EnumGamePrefs.UserDataFolder), "favorites.txt"); }
	}

	public void RefreshButtonEnable()
	{
		refreshButton.isEnabled = true;
	}

	public void RefreshServerList()
	{
		refreshButton.isEnabled = false;
		servers.Clear();
		if (favorites)
		{
			// Each line holds the IP, port, game name and host separated by tabs, in the form
			// SaveServerAsFavorite writes.
			foreach (string line in File.Exists(FavoritesFile) ? File.ReadAllLines(FavoritesFile) : new string[0])
			{
				string[] v = line.Split('\t');
				GameServerInfo info = new GameServerInfo();
				info.SetValue(GameInfoString.IP, v[0]);
				info.SetValue(GameInfoInt.Port, int.Parse(v[1]));
				info.SetValue(GameInfoString.GameName, v[2]);
				info.SetValue(GameInfoString.GameHost, v[3]);
				servers.Add(info);
			}
		}
		RefreshButtonEnable();
		// An empty filter matches every server and resets the view to page 0.
		FilterGameServers(string.Empty);
	}

	public void PopulateServerListView()
	{
		int rows = transform.childCount;
		for (int i = 0; i < rows; i++)
		{
			// Row i of page p shows entry p*rows+i. With 10 rows, page 2 row 3 shows entry 23, and
			// rows past the end are blanked.
			int index = page * rows + i;
			transform.GetChild(i).GetComponent<UILabel>().text = index < shown.Count ? shown[index].GetValue(GameInfoString.GameName) + " | " + shown[index].GetValue(GameInfoString.GameHost) : string.Empty;
		}
	}

	public void SaveServerAsFavorite(GameServerInfo _info)
	{
		// The trailing tab makes the prefix match IP and port exactly, so a port of 269 never
		// matches a saved 26900.
		string key = _info.GetValue(GameInfoString.IP) + "\t" + _info.GetValue(GameInfoInt.Port) + "\t";
		if (File.Exists(FavoritesFile) && Array.Exists(File.ReadAllLines(FavoritesFile), l => l.StartsWith(key)))
		{
			return;
		}
		Directory.CreateDirectory(Path.GetDirectoryName(FavoritesFile));
		File.AppendAllText(FavoritesFile, key + _info.GetValue(GameInfoString.GameName) + "\t" + _info.GetValue(GameInfoString.GameHost) + "\n");
	}

	public void FilterGameServers(string _filter)
	{
		// Case-insensitive substring match on the game name.
		shown = servers.FindAll(s => s.GetValue(GameInfoString.GameName).IndexOf(_filter, StringComparison.OrdinalIgnoreCase) >= 0);
		CurrentPage = 0;
	}
}
