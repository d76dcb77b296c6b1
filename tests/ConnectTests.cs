/*
 * Tests drive the connect-to-server window through Host commands. They cover the OK button
 * following the IP box, connecting and remembering the IP, and the password dialog with its inline
 * back panel. They also cover refusal of anti-cheat servers, and the favourites and history lists
 * with paging, filtering and persistence in the user data folder. Open() sets the IP and port
 * prefs, registers servers from "server" lines, then opens the window. Favorites() builds on
 * Open() with an empty IP and adds each address through the favourite button.
 */
using System.IO;
using Xunit;

public class ConnectTests
{
	/// <summary>
	/// Prefix for child paths inside the ConnectToServer window.
	/// </summary>
	const string C = "ConnectToServer/";

	static Host Open(string _ip, params string[] _servers)
	{
		Host host = new Host();
		// The prefs are set before the window opens, so it fills tbServerIP and tbServerPort from
		// them.
		GamePrefs.Set(EnumGamePrefs.ConnectToServerIP, _ip);
		GamePrefs.Set(EnumGamePrefs.ConnectToServerPort, 26900);
		host.Run(_servers);
		host.Run("open ConnectToServer");
		return host;
	}

	[Fact]
	public void ConnectToServerFillsShowsOkAndConnects()
	{
		Host host = Open("", "server alpha.test 26900");
		// The main logo stays hidden while the window is open and shows again after a connect.
		Assert.Equal("_MainLogo: inactive", host.Run("show _MainLogo"));
		Assert.Equal(C + "tbServerPort: 26900", host.Run("show " + C + "tbServerPort"));
		// OK follows the IP box: it is inactive while the box is empty, active once a host is
		// typed, and inactive again when the box is cleared.
		Assert.Equal(C + "btn_OK: inactive", host.Run("show " + C + "btn_OK"));
		Assert.Equal(C + "btn_OK: active", host.Run("type " + C + "tbServerIP alpha.test", "show " + C + "btn_OK"));
		Assert.Equal(C + "btn_OK: inactive", host.Run("type " + C + "tbServerIP", "show " + C + "btn_OK"));
		Assert.Equal("Connected to alpha.test:26900", host.Run("type " + C + "tbServerIP alpha.test", "click " + C + "btn_OK"));
		// A successful connect stores the typed IP in the pref, and reopening the window shows it.
		Assert.Equal("alpha.test", GamePrefs.GetString(EnumGamePrefs.ConnectToServerIP));
		Assert.Equal("_MainLogo: active", host.Run("show _MainLogo"));
		Assert.Equal(C + "tbServerIP: alpha.test", host.Run("open ConnectToServer", "show " + C + "tbServerIP"));
		Assert.Equal("TitleMenu: open", host.Run("click " + C + "btn_Cancel", "show TitleMenu"));
	}

	[Fact]
	public void ServerPasswordShowsAndCancelGoesBack()
	{
		Host host = Open("locked.test", "server locked.test 26900 password=abc");
		host.Run("click " + C + "btn_OK");
		// A password-protected server opens ServerPassword with the default message panel rather
		// than the bad-password one.
		Assert.Equal("ServerPassword/pnlMessageDefault: active", host.Run("show ServerPassword/pnlMessageDefault"));
		Assert.Equal("ServerPassword/pnlMessageBad: inactive", host.Run("show ServerPassword/pnlMessageBad"));
		// Cancel closes the dialog, clears its input and returns to ConnectToServer. A second OK
		// then shows the PasswordBack panel inside the window, which its own cancel button hides.
		host.Run("type ServerPassword/inputPassword xyz", "click ServerPassword/btnCancel");
		Assert.Equal("ServerPassword: closed", host.Run("show ServerPassword"));
		Assert.Equal("ServerPassword/inputPassword: ", host.Run("show ServerPassword/inputPassword"));
		Assert.Equal("ConnectToServer: open", host.Run("show ConnectToServer"));
		host.Run("click " + C + "btn_OK");
		Assert.Equal(C + "PasswordBack: active", host.Run("show " + C + "PasswordBack"));
		Assert.Equal(C + "PasswordBack: inactive", host.Run("click " + C + "PasswordBack/btnPasswordCancel", "show " + C + "PasswordBack"));
	}

	[Fact]
	public void WrongThenRightPassword()
	{
		Host host = Open("vault.test", "server vault.test 26900 password=abc");
		host.Run("click " + C + "btn_OK", "type ServerPassword/inputPassword nope", "click ServerPassword/btnSubmit");
		// A wrong password shows the bad message and keeps the typed text; the right one connects.
		Assert.Equal("ServerPassword/pnlMessageBad: active", host.Run("show ServerPassword/pnlMessageBad"));
		Assert.Equal("ServerPassword/inputPassword: nope", host.Run("show ServerPassword/inputPassword"));
		Assert.Equal("Connected to vault.test:26900", host.Run("type ServerPassword/inputPassword abc", "click ServerPassword/btnSubmit"));
		host.Run("open ConnectToServer", "click " + C + "btn_OK");
		// After a connect with "abc", OK shows PasswordBack prefilled with it, and clicking its
		// MaxPlayerNumberBg connects directly.
		Assert.Equal(C + "PasswordBack/passwordInput: abc", host.Run("show " + C + "PasswordBack/passwordInput"));
		Assert.Equal("Connected to vault.test:26900", host.Run("click " + C + "PasswordBack/MaxPlayerNumberBg"));
	}

	[Fact]
	public void AntiCheatServerIsRefused()
	{
		Host host = Open("guarded.test", "server guarded.test 26900 eac");
		// The first OK returns the refusal message. The second shows PasswordPanel, which its
		// MaxPlayerNumberBg click hides.
		Assert.Equal("Refused by guarded.test:26900: the server requires anti-cheat", host.Run("click " + C + "btn_OK"));
		Assert.Equal(C + "PasswordPanel: active", host.Run("click " + C + "btn_OK", "show " + C + "PasswordPanel"));
		Assert.Equal(C + "PasswordPanel: inactive", host.Run("click " + C + "PasswordPanel/MaxPlayerNumberBg", "show " + C + "PasswordPanel"));
	}

	static Host Favorites(string _folder, params string[] _ips)
	{
		// The user data folder is set after Open and before toggling to the favourites list.
		Host host = Open("");
		GamePrefs.Set(EnumGamePrefs.UserDataFolder, _folder);
		host.Run("click " + C + "BtnHistoryFavorites");
		foreach (string ip in _ips)
		{
			host.Run("type " + C + "tbServerIP " + ip, "click " + C + "BtnFavoriteAdd");
		}
		return host;
	}

	[Fact]
	public void ListsToggleFilterAndPagePastTheEnds()
	{
		// Adds a.test twice among five adds. The folder name carries a Guid, so each run starts
		// with no favourites file.
		Host host = Favorites(Path.Combine(Path.GetTempPath(), "conn-" + System.Guid.NewGuid()), "a.test", "b.test", "c.test", "d.test", "a.test");
		// After the toggle, the button label holds the key for switching back to Internet.
		Assert.Equal(C + "BtnHistoryFavorites/Label: xuiConnectPanelToggleInternet", host.Run("show " + C + "BtnHistoryFavorites/Label"));
		// Prev on page 1 stays on 1, and two Next clicks stop at 2/2, so paging does not wrap.
		Assert.Equal(C + "FavoritesList: page 1/2", host.Run("click " + C + "BtnPrevPage", "show " + C + "FavoritesList"));
		Assert.Equal(C + "FavoritesList: page 2/2", host.Run("click " + C + "BtnNextPage", "click " + C + "BtnNextPage", "show " + C + "FavoritesList"));
		Assert.Equal(C + "FavoritesList/Row0: d.test:26900 | Added Manually", host.Run("show " + C + "FavoritesList/Row0"));
		Assert.Equal(C + "FavoritesList: page 1/2", host.Run("click " + C + "BtnFirstPage", "show " + C + "FavoritesList"));
		Assert.Equal(C + "FavoritesList: page 2/2", host.Run("click " + C + "BtnLastPage", "show " + C + "FavoritesList"));
		host.Run("type " + C + "serverFilter c.", "click " + C + "BtnFilter");
		Assert.Equal(C + "FavoritesList/Row0: c.test:26900 | Added Manually", host.Run("show " + C + "FavoritesList/Row0"));
		// After Refresh, Row1 holds b.test, which the "c." filter alone would exclude.
		Assert.Equal(C + "FavoritesList/Row1: b.test:26900 | Added Manually", host.Run("click " + C + "BtnRefresh", "show " + C + "FavoritesList/Row1"));
		host.Run("click " + C + "BtnHistoryFavorites");
		// Toggling again switches to the Internet list: it shows an empty row after refresh, and
		// the refresh button stays enabled.
		Assert.Equal(C + "lblPaging: Internet", host.Run("show " + C + "lblPaging"));
		Assert.Equal(C + "InternetServerList/Row0: ", host.Run("click " + C + "BtnRefresh", "show " + C + "InternetServerList/Row0"));
		Assert.Equal(C + "BtnRefresh: enabled true", host.Run("show " + C + "BtnRefresh"));
	}

	[Fact]
	public void FavoritesFileSurvivesANewList()
	{
		string folder = Path.Combine(Path.GetTempPath(), "conn-" + System.Guid.NewGuid());
		Favorites(folder, "kept.test");
		// The second Favorites adds nothing yet lists kept.test, so the first host's favourites
		// were written into the shared folder.
		Host host = Favorites(folder);
		Assert.Equal(C + "FavoritesList/Row0: kept.test:26900 | Added Manually", host.Run("show " + C + "FavoritesList/Row0"));
		Directory.Delete(folder, true);
	}
}
