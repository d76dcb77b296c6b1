/*
 * Runs the connect-to-server window: it reads the server address, handles password and anti-cheat
 * prompts, and forwards browser-list actions. Awake finds the window's children and registers this
 * component as the click handler for each button it finds. OnOpen fills the IP and port boxes and
 * starts listening for preference changes, and OnClose stops listening. While the window is open,
 * OnGamePrefChanged keeps the connection manager's LastGameServerInfo in step with the boxes.
 * Every click goes to NGuiButtonOnClick, which shows the password window when the server asks for
 * one, and otherwise connects or applies the action to the server list on screen.
 */
using System;
using UnityEngine;

public class NGuiWdwConnectToServer : MonoBehaviour, IGamePrefsChangedListener, INGuiButtonOnClick
{
	protected void Awake()
	{
		// Must run before any other method here, because all of them use the references found
		// below; OnOpen assumes "_MainLogo" exists and replaces any mainLogo set in the Inspector.
		this.windowManager = (GUIWindowManager)UnityEngine.Object.FindObjectOfType(typeof(GUIWindowManager));
		this.mainLogo = GameObject.Find("_MainLogo").transform;
		Transform window = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ConnectToServer);
		this.passwordWindow = window.Find("PasswordBack");
		this.antiCheatPanel = window.Find("PasswordPanel");
		// The anti-cheat panel is optional, so its OK button is looked up and registered only when
		// the panel is there.
		if (this.antiCheatPanel != null)
		{
			this.antiCheatOkButton = this.antiCheatPanel.FindChild("MaxPlayerNumberBg");
			if (this.antiCheatOkButton)
			{
				this.antiCheatOkButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
			}
		}
		// FindInChilds searches below the window, unlike Find, which looks only at the window's
		// own direct children.
		this.passwordOkButton = Extensions.FindInChilds(window, "MaxPlayerNumberBg");
		if (this.passwordOkButton)
		{
			this.passwordOkButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.passwordCancelButton = Extensions.FindInChilds(window, "btnPasswordCancel");
		if (this.passwordCancelButton)
		{
			this.passwordCancelButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.okButton = window.Find("btn_OK");
		if (this.okButton)
		{
			this.okButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.cancelButton = window.Find("btn_Cancel");
		if (this.cancelButton)
		{
			this.cancelButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.toggleListButton = window.Find("BtnHistoryFavorites");
		if (this.toggleListButton)
		{
			this.toggleListButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
			this.toggleListLabel = this.toggleListButton.FindChild("Label").GetComponent<UILabel>();
		}
		this.refreshButton = window.Find("BtnRefresh");
		if (this.refreshButton)
		{
			this.refreshButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.prevPageButton = window.Find("BtnPrevPage");
		if (this.prevPageButton)
		{
			this.prevPageButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.nextPageButton = window.Find("BtnNextPage");
		if (this.nextPageButton)
		{
			this.nextPageButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.firstPageButton = window.Find("BtnFirstPage");
		if (this.firstPageButton)
		{
			this.firstPageButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.lastPageButton = window.Find("BtnLastPage");
		if (this.lastPageButton)
		{
			this.lastPageButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.addFavoriteButton = window.Find("BtnFavoriteAdd");
		if (this.addFavoriteButton)
		{
			this.addFavoriteButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		this.filterButton = window.Find("BtnFilter");
		if (this.filterButton)
		{
			this.filterButton.GetComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
		// These labels and inputs are dereferenced with no null check, so the window must contain
		// every one of them.
		this.listTitleLabel = window.Find("lblPaging").GetComponent<UILabel>();
		this.internetServerList = window.Find("InternetServerList");
		this.favoritesServerList = window.Find("FavoritesList");
		this.serverIpInput = window.Find("tbServerIP").GetComponent<UIInput>();
		this.serverPortInput = window.Find("tbServerPort").GetComponent<UIInput>();
		this.passwordInput = Extensions.FindInChilds(window, "passwordInput").GetComponent<UIInput>();
		this.serverFilterInput = window.Find("serverFilter").GetComponent<UIInput>();
		this.passwordPrompt = Extensions.FindInChilds(window, "passwordPrompt");
		this.badPasswordPrompt = Extensions.FindInChilds(window, "badPasswordPrompt");
	}

	protected void OnOpen()
	{
		this.mainLogo.gameObject.SetActive(false);
		GamePrefs.AddChangeListener(this);
		// A server chosen earlier in this session takes priority over the IP and port saved in the
		// preferences.
		if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo == null)
		{
			this.serverIpInput.value = GamePrefs.GetString(EnumGamePrefs.ConnectToServerIP);
			this.serverPortInput.value = GamePrefs.GetInt(EnumGamePrefs.ConnectToServerPort).ToString();
		}
		else
		{
			this.serverIpInput.value = SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetValue(GameInfoString.IP);
			this.serverPortInput.value = SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetValue(GameInfoInt.Port).ToString();
		}
		this.refreshButtonState();
	}

	protected void OnClose()
	{
		this.mainLogo.gameObject.SetActive(true);
		GamePrefs.RemoveChangeListener(this);
		int port;
		// The port is saved only if the box holds a whole number, so text such as "abc" leaves the
		// stored preference as it was.
		if (int.TryParse(this.serverPortInput.value, out port))
		{
			GamePrefs.Set(EnumGamePrefs.ConnectToServerPort, port);
		}
	}

	/// <summary>
	/// If the port box does not parse, port is 0, and that 0 is what gets stored in
	/// LastGameServerInfo.
	/// </summary>
	public void OnGamePrefChanged(EnumGamePrefs _gamePrefEnum)
	{
		int port;
		int.TryParse(this.serverPortInput.value, out port);
		// With no server info, or info whose string form is empty, a new entry is built from the
		// boxes and marked as not password protected, so the code below always has an object to
		// compare against.
		if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo == null || SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.ToString().Length == 0)
		{
			this.refreshButtonState();
			SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo = new GameServerInfo();
			SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SetValue(GameInfoBool.IsPasswordProtected, false);
			SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SetValue(GameInfoString.IP, this.serverIpInput.value);
			SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SetValue(GameInfoInt.Port, port);
		}
		if (_gamePrefEnum == EnumGamePrefs.ConnectToServerIP)
		{
			// An IP change replaces the whole entry, which drops the port, the password flag and
			// any cached password that belonged to the old server.
			if (this.serverIpInput.value != SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetValue(GameInfoString.IP))
			{
				this.refreshButtonState();
				SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo = new GameServerInfo();
				SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SetValue(GameInfoBool.IsPasswordProtected, false);
				SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SetValue(GameInfoString.IP, this.serverIpInput.value);
			}
		}
		else if (_gamePrefEnum == EnumGamePrefs.ConnectToServerPort)
		{
			// A port change only updates the port and keeps the rest of the existing entry.
			if (this.serverPortInput.value != SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetValue(GameInfoInt.Port).ToString())
			{
				this.refreshButtonState();
				SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SetValue(GameInfoInt.Port, port);
			}
		}
	}

	/// <summary>
	/// The OK button is shown only when the IP box is non-empty; NGuiButtonOnClick ignores OK while
	/// the button is hidden.
	/// </summary>
	private void refreshButtonState()
	{
		bool active = true;
		active &= (this.serverIpInput.value.Length != 0);
		this.okButton.gameObject.SetActive(active);
	}

	/// <summary>
	/// With badPassword true, only the bad-password prompt is shown, and with false, only the
	/// normal prompt; either way the input gets focus.
	/// </summary>
	public void ShowPasswordWindow(bool badPassword)
	{
		if (badPassword)
		{
			this.passwordPrompt.gameObject.SetActive(false);
			this.badPasswordPrompt.gameObject.SetActive(true);
		}
		else
		{
			this.passwordPrompt.gameObject.SetActive(true);
			this.badPasswordPrompt.gameObject.SetActive(false);
		}
		this.passwordWindow.gameObject.SetActive(true);
		this.passwordInput.isSelected = true;
	}

	/// <summary>
	/// If this client does not have anti-cheat running and the target server requires it, the
	/// anti-cheat panel is shown instead and the window stays open; otherwise the window closes and
	/// the connection starts with LastGameServerInfo.
	/// </summary>
	protected void connectToServer()
	{
		if (!SingletonMonoBehaviour<EACClient>.Instance.IsAntiCheatEnabled())
		{
			if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetValue(GameInfoBool.EACEnabled))
			{
				this.antiCheatPanel.gameObject.SetActive(true);
				return;
			}
		}
		this.windowManager.Close(EnumNGUIWindow.ConnectToServer.ToString());
		SingletonMonoBehaviour<ConnectionManager>.Instance.Connect(SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo);
	}

	public void NGuiButtonOnClick(Transform _t)
	{
		// The toggle label's text records which list is on screen: while it reads the favorites
		// key, the internet list is showing, so page, refresh, filter and add-favorite actions go
		// to that list.
		if (this.toggleListLabel.text == "xuiConnectPanelToggleFavorites")
		{
			this.activeServerList = this.internetServerList.gameObject.GetComponent<MonoGameBrowserServerList>();
		}
		else
		{
			this.activeServerList = this.favoritesServerList.gameObject.GetComponent<MonoGameBrowserServerList>();
		}
		// While the OK button is hidden, an OK click falls through every check below without
		// matching, so nothing happens.
		if (this.okButton.gameObject.activeSelf)
		{
			if (_t == this.okButton)
			{
				// The typed IP and port are saved to the preferences first, which also reaches
				// OnGamePrefChanged and updates LastGameServerInfo before the password check
				// below.
				GamePrefs.Set(EnumGamePrefs.ConnectToServerIP, this.serverIpInput.value);
				int enteredPort;
				if (int.TryParse(this.serverPortInput.value, out enteredPort))
				{
					GamePrefs.Set(EnumGamePrefs.ConnectToServerPort, enteredPort);
				}
				if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo != null)
				{
					if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetValue(GameInfoBool.IsPasswordProtected))
					{
						// A password cached for this server is put into the box so the user only
						// has to confirm it.
						if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.IsPasswordCached())
						{
							this.passwordInput.value = SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.GetPassword();
						}
						this.ShowPasswordWindow(false);
						return;
					}
				}
				this.connectToServer();
				return;
			}
		}
		if (_t == this.passwordOkButton)
		{
			if (SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo != null)
			{
				// The password is stored on the server info before connecting, and the input box
				// is cleared after the connection has started.
				SingletonMonoBehaviour<ConnectionManager>.Instance.LastGameServerInfo.SavePassword(this.passwordInput.value);
			}
			this.passwordWindow.gameObject.SetActive(false);
			this.connectToServer();
			this.passwordInput.value = string.Empty;
			return;
		}
		if (_t == this.passwordCancelButton)
		{
			this.passwordInput.value = string.Empty;
			this.passwordWindow.gameObject.SetActive(false);
			return;
		}
		if (_t == this.cancelButton)
		{
			// Leaving the window resets it to show the internet list, then returns to the title
			// menu.
			this.activeServerList.RefreshButtonEnable();
			this.internetServerList.gameObject.SetActive(true);
			this.favoritesServerList.gameObject.SetActive(false);
			this.windowManager.Close(EnumNGUIWindow.ConnectToServer.ToString());
			this.windowManager.Open(EnumNGUIWindow.TitleMenu.ToString(), true, false, true);
			return;
		}
		if (_t == this.toggleListButton)
		{
			// Switching to favorites reloads that list, while switching back to the internet list
			// only redraws the results it already has; the label then changes to name the other
			// list.
			if (this.toggleListLabel.text == "xuiConnectPanelToggleFavorites")
			{
				this.internetServerList.GetComponent<MonoGameBrowserServerList>().RefreshButtonEnable();
				this.listTitleLabel.text = "Favorites";
				this.internetServerList.gameObject.SetActive(false);
				this.favoritesServerList.gameObject.SetActive(true);
				this.favoritesServerList.GetComponent<MonoGameBrowserServerList>().RefreshServerList();
				this.toggleListLabel.text = "xuiConnectPanelToggleInternet";
			}
			else
			{
				this.internetServerList.GetComponent<MonoGameBrowserServerList>().RefreshButtonEnable();
				this.listTitleLabel.text = "Internet";
				this.internetServerList.gameObject.SetActive(true);
				this.internetServerList.GetComponent<MonoGameBrowserServerList>().PopulateServerListView();
				this.favoritesServerList.gameObject.SetActive(false);
				this.toggleListLabel.text = "xuiConnectPanelToggleFavorites";
			}
			return;
		}
		if (_t == this.refreshButton)
		{
			// The filter text is cleared on refresh, so the refreshed list is not filtered.
			this.serverFilterInput.value = string.Empty;
			this.activeServerList.RefreshServerList();
			return;
		}
		else
		{
			if (_t == this.nextPageButton)
			{
				// Pages are numbered from 0: with TotalPageCount 3, Next works on pages 0 and 1
				// and does nothing on page 2.
				if (this.activeServerList.CurrentPage < this.activeServerList.TotalPageCount - 1)
				{
					this.activeServerList.CurrentPage++;
					return;
				}
			}
			if (_t == this.prevPageButton)
			{
				if (this.activeServerList.CurrentPage > 0)
				{
					this.activeServerList.CurrentPage--;
					return;
				}
			}
			if (_t == this.firstPageButton)
			{
				this.activeServerList.CurrentPage = 0;
			}
			else if (_t == this.lastPageButton)
			{
				// With TotalPageCount 0, this sets CurrentPage to -1.
				this.activeServerList.CurrentPage = this.activeServerList.TotalPageCount - 1;
			}
			else if (_t == this.addFavoriteButton)
			{
				int port = 0;
				// A port that fails to parse is stored as 0.
				int.TryParse(this.serverPortInput.value, out port);
				GameServerInfo serverInfo = new GameServerInfo();
				serverInfo.SetValue(GameInfoString.IP, this.serverIpInput.value);
				serverInfo.SetValue(GameInfoInt.Port, port);
				// The display name is the IP, a colon and the port, so port 26900 gives a name
				// that ends in ":26900".
				serverInfo.SetValue(GameInfoString.GameName, serverInfo.GetValue(GameInfoString.IP) + ":" + serverInfo.GetValue(GameInfoInt.Port));
				serverInfo.SetValue(GameInfoString.GameHost, "Added Manually");
				this.activeServerList.SaveServerAsFavorite(serverInfo);
				this.activeServerList.RefreshServerList();
			}
			else if (_t == this.filterButton)
			{
				this.activeServerList.FilterGameServers(this.serverFilterInput.value);
			}
			else if (_t == this.antiCheatOkButton)
			{
				this.antiCheatPanel.gameObject.SetActive(false);
			}
			return;
		}
	}

	/// <summary>
	/// Located by type in Awake and used to close this window and open the title menu.
	/// </summary>
	private GUIWindowManager windowManager;

	private Transform okButton;

	private Transform cancelButton;

	private Transform toggleListButton;

	private Transform refreshButton;

	private Transform nextPageButton;

	private Transform prevPageButton;

	private Transform firstPageButton;

	private Transform lastPageButton;

	private Transform addFavoriteButton;

	private Transform passwordOkButton;

	private Transform passwordCancelButton;

	private Transform filterButton;

	private Transform antiCheatOkButton;

	/// <summary>
	/// The password dialog; ShowPasswordWindow shows it, and the password OK and Cancel buttons
	/// hide it.
	/// </summary>
	private Transform passwordWindow;

	/// <summary>
	/// Shown when the chosen server requires anti-cheat and this client is not running it; its OK
	/// button hides it.
	/// </summary>
	private Transform antiCheatPanel;

	/// <summary>
	/// Label on the list-toggle button; its text is the state that NGuiButtonOnClick reads to
	/// decide which list is active.
	/// </summary>
	private UILabel toggleListLabel;

	private UILabel listTitleLabel;

	private Transform internetServerList;

	private Transform favoritesServerList;

	private UIInput serverIpInput;

	private UIInput serverPortInput;

	private UIInput passwordInput;

	private UIInput serverFilterInput;

	private Transform passwordPrompt;

	private Transform badPasswordPrompt;

	/// <summary>
	/// Hidden while this window is open and shown again when it closes.
	/// </summary>
	public Transform mainLogo;

	/// <summary>
	/// Reassigned at the start of every click to the list that the toggle label marks as visible.
	/// </summary>
	private MonoGameBrowserServerList activeServerList;
}
