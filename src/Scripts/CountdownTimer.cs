/*
 * Reports whether a set number of seconds of Unity game time has passed since the last
 * ResetAndRestart. A timer that has never been started never reports that its time has passed.
 */
using UnityEngine;

public class CountdownTimer
{
	private readonly float seconds;
	private float startTime;
	private bool running;

	public CountdownTimer(float _seconds, bool _start)
	{
		seconds = _seconds;
		if (_start)
		{
			ResetAndRestart();
		}
	}

	public bool HasPassed()
	{
		return running && Time.time - startTime >= seconds;
	}

	public void ResetAndRestart()
	{
		startTime = Time.time;
		running = true;
	}
}
