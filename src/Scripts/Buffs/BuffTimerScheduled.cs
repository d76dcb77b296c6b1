/*
 * Counts ticks at 20 per second, so 100 ticks run for 2 seconds leave 60. Run returns false once
 * no ticks remain, and TimeLeft drops any partial tick.
 */
using UnityEngine;

public class BuffTimerScheduled : BuffTimer
{
	public int Duration;
	private float ticksLeft;

	public BuffTimerScheduled(int _duration)
	{
		Duration = _duration;
		ticksLeft = _duration;
	}

	public int TimeLeft
	{
		get { return (int)ticksLeft; }
	}

	public override bool Run(float _seconds)
	{
		ticksLeft = Mathf.Max(0f, ticksLeft - _seconds * 20f);
		return ticksLeft > 0f;
	}
}
