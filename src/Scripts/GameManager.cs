/*
 * Root singleton of the game. On Awake it registers itself, adds the window manager and XUi, and
 * sets the game-state stat. Each unpaused frame advances the round timer and, once StartLocalGame
 * has created the world, the local player's buffs. StartLocalGame also sets the game-state stat,
 * unpauses, and starts mode gmDeathmatch with a 600-second limit.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;
	public static bool IsDedicatedServer;
	public GUIWindowManager windowManager;
	public GameStateManager gameStateManager = new GameStateManager();
	private bool paused;

	public World World { get; private set; }

	private void Awake()
	{
		Instance = this;
		windowManager = gameObject.AddComponent<GUIWindowManager>();
		gameObject.AddComponent<XUi>();
		GameStats.Set(EnumGameStats.GameState, 0);
	}

	private void Update()
	{
		if (!paused)
		{
			gameStateManager.Update(Time.deltaTime);
			if (World != null)
			{
				World.GetLocalPlayer().RunBuffs(Time.deltaTime);
			}
		}
	}

	public bool IsEditMode()
	{
		return false;
	}

	public void Pause(bool _pause)
	{
		paused = _pause;
	}

	public void StartLocalGame()
	{
		World = new World(new EntityPlayerLocal { entityId = 1, EntityName = "Player" });
		GameStats.Set(EnumGameStats.GameState, 2);
		paused = false;
		gameStateManager.StartGame("gmDeathmatch", 600);
	}
}
