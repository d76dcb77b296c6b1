/*
 * Counts seconds down to zero. For example, a 5-second timer run in steps of 2 returns true, true,
 * then false.
 */
using UnityEngine;

public class BuffTimerDuration : BuffTimer
{
	public float Duration;
	public float TimeLeft;

	public BuffTimerDuration(float _duration)
	{
		Duration = TimeLeft = _duration;
	}

	public override bool Run(float _seconds)
	{
		TimeLeft = Mathf.Max(0f, TimeLeft - _seconds);
		return TimeLeft > 0f;
	}
}
