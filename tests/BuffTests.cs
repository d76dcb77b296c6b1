/*
 * Tests check buff icons on the HUD and the info popup that opens on hover. They cover the popup's
 * text, its countdown refresh, and its hiding when hover ends or the icon is deactivated. They
 * also cover icon removal for ended buffs, the wording of each modifier kind, and day/hour
 * formatting of scheduled timers. Timing is driven by frame commands, with Time.deltaTime set
 * where a test needs exact seconds.
 */
using UnityEngine;
using Xunit;

public class BuffTests
{
	[Fact]
	public void IconShowsRefreshesAndHidesThePopup()
	{
		Host host = new Host();
		Assert.Equal("InfoPopup: Coffee\nDuration: 60 seconds\nTime left: 60 seconds\n\nStamina: Boosts maximum Stamina by 25%Movement Speed: 10% of currentA hot cup keeps you awake.\n", host.Run("startgame", "buff Coffee", "hover HUD/Coffee on", "show InfoPopup"));
		// Fifty frames at the starting Time.deltaTime lower Time left by one second, from 60 to
		// 59.
		Assert.Contains("Time left: 59 seconds", host.Run("frame 50", "show InfoPopup"));
		Assert.Equal("InfoPopup: hidden", host.Run("hover HUD/Coffee off", "show InfoPopup"));
		Assert.StartsWith("InfoPopup: WellFed", host.Run("buff WellFed", "hover HUD/WellFed on", "show InfoPopup"));
		// Deactivating the hovered icon's GameObject hides the popup without a hover-off.
		host.Find("HUD/WellFed").SetActive(false);
		Assert.Equal("InfoPopup: hidden", host.Run("show InfoPopup"));
		// With one second per frame, 60 frames end the 60-second Coffee buff and hide its popup. A
		// Bleeding buff added with the hud flag loses its icon after 21 frames.
		Time.deltaTime = 1f;
		Assert.StartsWith("InfoPopup: Coffee", host.Run("hover HUD/Coffee on", "show InfoPopup"));
		Assert.Equal("InfoPopup: hidden", host.Run("frame 60", "show InfoPopup"));
		Assert.Equal("HUD/Bleeding: active", host.Run("buff Bleeding hud", "show HUD/Bleeding"));
		Assert.Equal("error: no object HUD/Bleeding", host.Run("frame 21", "show HUD/Bleeding"));
	}

	[Fact]
	public void EndedBuffLosesItsIconAndOthersKeepTheirPopup()
	{
		Host host = new Host();
		// After 1500 frames Bleeding's icon is gone, while WellFed still opens its popup.
		Assert.Equal("error: no object HUD/Bleeding", host.Run("startgame", "buff Bleeding", "buff WellFed", "frame 1500", "show HUD/Bleeding"));
		Assert.StartsWith("InfoPopup: WellFed", host.Run("hover HUD/WellFed on", "show InfoPopup"));
	}

	[Fact]
	public void PopupTellsEachModifierKind()
	{
		Host host = new Host();
		host.Run("startgame", "buff Bleeding", "buff Infection", "buff WellFed");
		string text = "";
		foreach (string name in new[] { "Bleeding", "Infection", "WellFed" })
		{
			text += host.Run("hover HUD/" + name + " on", "show InfoPopup") + "|";
			host.Run("hover HUD/" + name + " off");
		}
		// Each line only has to appear somewhere in the popup texts joined with "|", so the buff
		// they come from and their order are not checked.
		foreach (string line in new[] { "Health: -2% over 1 seconds", "Stamina: -1% over 2 seconds (10 seconds) (10 seconds left)", "Wellness: Drains 20% of maximum 5h 30m (5h 30m left)", "Sick: Contains 50% of maximum", "Food: -50% of current", "Health: 10% of current 120 seconds (120 seconds left)", "Water: Boosts maximum Water by 50% for 1d 23h (1d 23h left)", "Core Temperature: 10% of current 30 seconds (30 seconds left)" })
		{
			Assert.Contains(line, text);
		}
	}

	[Fact]
	public void ScheduledTimerReadsInDaysAndHours()
	{
		Host host = new Host();
		host.Run("startgame", "buff WellFed");
		NguiBuffIcon icon = host.Find("HUD/WellFed").GetComponent<NguiBuffIcon>();
		System.Collections.Generic.List<Buff> buffs = GameManager.Instance.World.GetLocalPlayer().Buffs;
		// The pairs fit 1000 ticks per hour. 5500 gives 5h 30m, and 2995 gives 2h 59m with the
		// remainder dropped. 47500 gives 47 hours, shown as 1d 23h with no minutes.
		foreach ((int ticks, string text) in new[] { (47500, "1d 23h"), (30000, "1d 6h"), (5500, "5h 30m"), (2995, "2h 59m") })
		{
			// Each pass puts a new buff on the icon and adds it to the player's buff list, so the
			// icon is backed by a buff the player holds.
			icon.buff = new Buff { Name = "Timed", Timer = new BuffTimerScheduled(ticks) };
			buffs.Add(icon.buff);
			Assert.Contains("Duration: " + text + "\n", host.Run("hover HUD/WellFed on", "show InfoPopup"));
			host.Run("hover HUD/WellFed off");
		}
		icon.buff = new Buff { Name = "Timed", Timer = new BuffTimerScheduled(30000) };
		buffs.Add(icon.buff);
		Time.deltaTime = 1f;
		// With one second per frame, 99 frames take the 30000-tick timer from 1d 6h to 1d 4h.
		Assert.Contains("Time left: 1d 4h\n", host.Run("hover HUD/WellFed on", "frame 99", "show InfoPopup"));
	}
}
