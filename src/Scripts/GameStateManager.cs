/*
 * Tracks the current game mode and the round time left. Update counts the time down and publishes
 * the whole seconds left, rounded up, to GameStats.
 */
using System;

public class GameStateManager
{
	private string modeKey;
	private float timeLeft;

	public void StartGame(string _modeKey, int _timeLimit)
	{
		modeKey = _modeKey;
		timeLeft = _timeLimit;
		GameStats.Set(EnumGameStats.TimeLimitThisRound, _timeLimit);
	}

	public void Update(float _deltaTime)
	{
		if (modeKey != null && timeLeft > 0f)
		{
			timeLeft = Math.Max(timeLeft - _deltaTime, 0f);
			// For example, 599.2 seconds left publishes 600. The count stops changing once it
			// reaches 0.
			GameStats.Set(EnumGameStats.TimeLimitThisRound, (int)Math.Ceiling(timeLeft));
		}
	}

	public bool IsGameStarted()
	{
		return modeKey != null;
	}

	public string GetModeName()
	{
		return modeKey == null ? string.Empty : Localization.Get(modeKey, modeKey);
	}
}
