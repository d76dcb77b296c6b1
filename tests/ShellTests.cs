/*
 * Drives the menu screens through Host text commands and checks the state each command reports. It
 * covers the options menu buttons, Resume both in the menus and in a running game, and the
 * scoreboard's mode, time and score order.
 */
using Xunit;

public class ShellTests
{
	[Fact]
	public void OptionsMenuOpensEachOptionsWindow()
	{
		Host host = new Host();
		// In the menus, before a game starts, the Player button is active.
		Assert.Equal("OptionsSelect/btnPlayer: active", host.Run("open OptionsSelect", "show OptionsSelect/btnPlayer"));
		foreach (string name in new[] { "Graphics", "Audio", "Controls", "Player" })
		{
			host.Run("open OptionsSelect", "click OptionsSelect/btn" + name);
			Assert.Equal("OptionsSelect: closed", host.Run("show OptionsSelect"));
			Assert.Equal("Options" + name + ": open", host.Run("show Options" + name));
		}
		// A hidden button cannot be clicked, and Run reports that as an error string.
		Assert.Equal("error: OptionsSelect/btnLogoff is hidden", host.Run("open OptionsSelect", "click OptionsSelect/btnLogoff"));
	}

	[Fact]
	public void ResumeInTheMenusOpensTheTitleMenu()
	{
		Host host = new Host();
		host.Run("open OptionsSelect", "click OptionsSelect/btnResume");
		Assert.Equal("OptionsSelect: closed", host.Run("show OptionsSelect"));
		Assert.Equal("TitleMenu: open", host.Run("show TitleMenu"));
	}

	[Fact]
	public void ResumeInAGameUnpausesAndReturnsToTheGame()
	{
		Host host = new Host();
		host.Run("startgame");
		GameManager.Instance.Pause(true);
		host.Run("open OptionsSelect", "frame 60");
		// While a game is running, Player and Logoff are shown inactive.
		Assert.Equal("OptionsSelect/btnPlayer: inactive", host.Run("show OptionsSelect/btnPlayer"));
		Assert.Equal("OptionsSelect/btnLogoff: inactive", host.Run("show OptionsSelect/btnLogoff"));
		Assert.Equal(600, GameStats.GetInt(EnumGameStats.TimeLimitThisRound));
		host.Run("click OptionsSelect/btnResume", "frame 60");
		Assert.Equal("OptionsSelect: closed", host.Run("show OptionsSelect"));
		Assert.Equal("TitleMenu: closed", host.Run("show TitleMenu"));
		// The time limit drops from 600 to 599 over the 60 frames after Resume, which shows that
		// the game is no longer paused.
		Assert.Equal(599, GameStats.GetInt(EnumGameStats.TimeLimitThisRound));
	}

	[Fact]
	public void ScoreBoardShowsModeTimeAndPlayersByScore()
	{
		Host host = new Host();
		host.Run("startgame", "addplayer Bob 50", "addplayer Alice 20", "open ScoreBoard", "frame 5");
		Assert.Equal("ScoreBoard/lblModeName: Deathmatch", host.Run("show ScoreBoard/lblModeName"));
		Assert.Equal("ScoreBoard/lblTime: Time left: 600 s", host.Run("show ScoreBoard/lblTime"));
		// Rows are sorted by score from highest down, and the local player appears as Player with
		// 0.
		Assert.Equal("ScoreBoard/ScoreList: Bob 50, Alice 20, Player 0", host.Run("show ScoreBoard/ScoreList"));
		// Rows past the last player stay in the list but show empty text.
		Assert.Equal("ScoreBoard/ScoreList/Row4: ", host.Run("show ScoreBoard/ScoreList/Row4"));
	}

	[Fact]
	public void ScoreBoardReordersAfterAScoreChanges()
	{
		Host host = new Host();
		host.Run("startgame", "addplayer Bob 50", "open ScoreBoard", "frame 5", "addplayer Player 70");
		// A score change is not shown until the next frame refreshes the list.
		Assert.Equal("ScoreBoard/ScoreList: Bob 50, Player 0", host.Run("show ScoreBoard/ScoreList"));
		host.Run("frame 6");
		Assert.Equal("ScoreBoard/ScoreList: Player 70, Bob 50", host.Run("show ScoreBoard/ScoreList"));
	}
}
