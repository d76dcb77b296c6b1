/*
 * Shows a buff's details in the shared info popup while the pointer hovers over its icon, and for
 * HUD copies fades the icon out and destroys it. OnHover opens the popup and fills it through
 * CalcBuffValues. Update then calls CalcBuffValues every frame while hovered, so the time-left
 * figures stay current. Update hides the popup once the buff is gone or expired, and OnDisable
 * hides it when the icon is disabled. CalcBuffValues turns the buff's timer and each stat modifier
 * into text through FormatDurationTime and FormatDurationTimeLeft, which hand scheduled timers to
 * FormatDurationTimeInTicks.
 */
using UnityEngine;

public class NguiBuffIcon : MonoBehaviour {
	
	public Buff buff;
	/// <summary>
	/// Must be set before Awake runs, because Awake reads it once to fetch the two sprites that
	/// Update fades; both stay null otherwise.
	/// </summary>
	public bool IsHudIcon;
	
	private GameManager gm;
	/// <summary>
	/// Holds the latest hover state; Update and OnDisable only touch the popup while it is true.
	/// </summary>
	private bool isHoveredOver = false;
	
	private UISprite descriptionSprite;
	private UISprite iconSprite;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected void Awake()
	{
		gm = (GameManager) GameObject.FindObjectOfType(typeof(GameManager));
		
		// Because we are spawning an instance from the body background we need to replicate the background as well
		if (IsHudIcon)
		{
			// Looks up a sibling named Background under the parent, so a HUD icon must sit beside
			// such a child; both sprites then fade together.
			descriptionSprite = transform.parent.FindChild("Background").GetComponent<UISprite>();
			iconSprite = GetComponent<UISprite>();
		}
	}
	
	/// <summary>
	/// Calculates the buff stat values and displays the result as description on the info popup.
	/// </summary>
	protected void CalcBuffValues()
	{
		if (buff == null)
			return;
		
		string header = buff.Name;
		string text = string.Empty;
		
		
		// Add the buff duration to the description
		if (buff.Timer != null && buff.Timer != BuffTimer.Null)
		{
			text += "Duration: " + FormatDurationTime(buff.Timer) + "\n";
			text += "Time left: " + FormatDurationTimeLeft(buff.Timer) + "\n";
		}
		
		
		// Calculate the value changes that this buff will do to the players stats
		if (buff.StatModifiers != null && buff.StatModifiers.Count > 0)
		{
			text += "\n";
			
			for (int i = 0; i < buff.StatModifiers.Count; ++i)
			{
				StatModifier modifier = buff.StatModifiers[i];
				string statName = string.Empty;
				EntityPlayerLocal player = gm.World.GetLocalPlayer();
				
				// Modifiers are matched to the local player's stat objects by reference; a stat
				// that matches none leaves statName empty.
				if (buff.StatModifiers[i].Stat == player.Stats.Health)
				{
					statName = "Health";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.Stamina)
				{
					statName = "Stamina";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.Gassiness)
				{
					statName = "Gass";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.Sickness)
				{
					statName = "Sick";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.SpeedModifier)
				{
					statName = "Movement Speed";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.Wellness)
				{
					statName = "Wellness";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.CoreTemp)
				{
					statName = "Core Temperature";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.Food)
				{
					statName = "Food";
				}
				else if (buff.StatModifiers[i].Stat == player.Stats.Water)
				{
					statName = "Water";
				}
				
				// Null when the modifier has no timer or has the null timer, which selects the
				// format variant without timer text.
				string timerString = FormatDurationTime(buff.StatModifiers[i].Timer);
				
				switch (modifier.ClassId)
				{
				case StatModifier.EnumStatModifierClassId.StatModifierValueOT:
				{
					StatModifierValueOT valOTMod = modifier as StatModifierValueOT;
					
					if (timerString != null)
					{
						text += string.Format("{0}: {1}% over {2} seconds ({3})", statName, valOTMod.Value, valOTMod.Frequency, timerString );
					}
					else {
						text += string.Format("{0}: {1}% over {2} seconds", statName, valOTMod.Value, valOTMod.Frequency);
					}
				}
				break;
				case StatModifier.EnumStatModifierClassId.StatModifierSetValue:
				{
					StatModifierSetValue setValMod = modifier as StatModifierSetValue;
					float difference = setValMod.Value - setValMod.Stat.OriginalValue;
					// Rounds half up to a whole percent of the stat's original value; e.g. Value
					// 75 with OriginalValue 100 gives difference -25, floor(-24.5) = -25, shown as
					// Drains 25%. A zero change adds no text.
					int procentageChange = Mathf.FloorToInt(0.5f + (difference / setValMod.Stat.OriginalValue * 100.0f));
					
					if (procentageChange != 0)
					{
						if (timerString != null)
						{
							if (procentageChange >= 0.0f)
								text += string.Format("{0}: Contains {1}% of maximum {2}", statName, procentageChange, timerString);
							else
								text += string.Format("{0}: Drains {1}% of maximum {2}", statName, -procentageChange, timerString);
						}
						else {
							if (procentageChange >= 0.0f)
								text += string.Format("{0}: Contains {1}% of maximum", statName, procentageChange);
							else
								text += string.Format("{0}: Drains {1}% of maximum", statName, -procentageChange);
						}
					}
				}
				break;
				case StatModifier.EnumStatModifierClassId.StatModifierModifyValue:
				{
					StatModifierModifyValue modifyValMod = modifier as StatModifierModifyValue;
					// Here Value is itself the change, so Value 20 on an original of 80 gives
					// floor(25.5) = 25%.
					int procentageChange = Mathf.FloorToInt(0.5f + (modifyValMod.Value / modifyValMod.Stat.OriginalValue * 100.0f));
					
					if (procentageChange != 0)
					{
						if (timerString != null)
						{
							if (procentageChange >= 0.0f)
								text += string.Format("{0}: {1}% of current {2}", statName, procentageChange, timerString);
							else
								text += string.Format("{0}: -{1}% of current {2}", statName, -procentageChange, timerString);
						}
						else {
							if (procentageChange >= 0.0f)
								text += string.Format("{0}: {1}% of current", statName, procentageChange);
							else
								text += string.Format("{0}: -{1}% of current", statName, -procentageChange);
						}
					}
				}
				break;
				case StatModifier.EnumStatModifierClassId.StatModifierMulValue:
				{
					StatModifierMulValue mulValMod = modifier as StatModifierMulValue;
					int procentageChange = Mathf.FloorToInt(0.5f + (mulValMod.Value / mulValMod.Stat.OriginalValue * 100.0f));
					
					if (procentageChange != 0)
					{
						if (timerString != null)
						{
							if (procentageChange >= 0.0f)
								text += string.Format("{0}: {1}% of current {2}", statName, procentageChange, timerString);
							else
								text += string.Format("{0}: -{1}% of current {2}", statName, -procentageChange, timerString);
						}
						else {
							if (procentageChange >= 0.0f)
								text += string.Format("{0}: {1}% of current", statName, procentageChange);
							else
								text += string.Format("{0}: -{1}% of current", statName, -procentageChange);
						}
					}
				}
				break;
				case StatModifier.EnumStatModifierClassId.StatModifierMax:
				{
					StatModifierMax maxMod = modifier as StatModifierMax;
					
					if (timerString != null) {
						// Value is treated as a fraction, so a Value of 0.25 prints as 25%.
						text += string.Format("{0}: Boosts maximum {1} by {2}% for {3}", statName, statName, maxMod.Value * 100.0f, timerString);
					}
					else {
						text += string.Format("{0}: Boosts maximum {1} by {2}%", statName, statName, maxMod.Value * 100.0f);
					}
				}
				break;
				default:
					Log.Warning("Unhandled stat modifier type: {0}", modifier.ClassId.ToString());
					break;
				}
				
				// Appended after each modifier whose timer yields a time left, even when the
				// switch above wrote nothing for it.
				string ot = FormatDurationTimeLeft(buff.StatModifiers[i].Timer);
				if (ot != null) {
					text += string.Format(" ({0} left)", ot);
				}
			}
		}
		
		
		// Next add the description that is available from xml
		if (!string.IsNullOrEmpty(buff.Description))
		{
			text += buff.Description + "\n";
		}

		
		// Show the tooltip
		NGuiWdwInfoPopup.Instance.Header = header;
		// Replaces the popup's header and content on each call, so the per-frame calls from Update
		// overwrite the text rather than add to it.
		NGuiWdwInfoPopup.Instance.Content = text;		
	}
	
	
	/// <summary>
	/// Formats the durations time to a human readable text.
	/// </summary>
	/// <param name="inTicks">The length of the duration in game ticks.</param>
	private string FormatDurationTimeInTicks(int inTicks)
	{
		int ticks = inTicks;
		// A day is 24000 ticks and an hour 1000 ticks here; e.g. 30000 ticks gives 1 day with 6000
		// left, rounded to 6 hours, so 1d 6h.
		int days = ticks / 24000;
		ticks -= days * 24000;
		
		if (days > 0)
		{
			// Remainders from 23000 upward are pinned at 23h so rounding cannot show 24h; e.g.
			// 23600 would otherwise round 23.6 up to 24.
			if (ticks >= 23000)
				return string.Format("{0}d {1}h", days, 23);
			else
				return string.Format("{0}d {1}h", days, (int)Mathf.Floor((ticks / 24000.0f) * 24 + 0.5f));
		}
		else
		{
			int hours = ticks / 1000;
			ticks -= hours * 1000;
			// Likewise pins the minutes at 59; e.g. 995 ticks would otherwise round 59.7 up to 60.
			if (ticks >= 983)
				return string.Format("{0}h {1}m", hours, 59);
			else
				return string.Format("{0}h {1}m", hours, (int)Mathf.Floor((ticks / 1000.0f) * 60 + 0.5f));
		}
	}
	
	
	/// <summary>
	/// Formats a buff timer to a human readable text.
	/// </summary>
	/// <param name="timer">The buff timer.</param>
	private string FormatDurationTime(BuffTimer timer)
	{
		if (timer == null || timer == BuffTimer.Null)
			return null;
		
		// Duration timers are counted in seconds, while any other timer is cast to
		// BuffTimerScheduled and counted in ticks.
		if (timer is BuffTimerDuration)
		{
			return string.Format("{0} seconds", Mathf.FloorToInt( (timer as BuffTimerDuration).Duration + 0.5f) );
		}
		else
		{
			return FormatDurationTimeInTicks((timer as BuffTimerScheduled).Duration);
		}		
	}
	
	
	/// <summary>
	/// Formats a buff timer to a human readable time left text.
	/// </summary>
	/// <param name="timer">The buff timer.</param>
	private string FormatDurationTimeLeft(BuffTimer timer)
	{		
		if (timer == null || timer == BuffTimer.Null)
			return null;
		
		if (timer is BuffTimerDuration)
		{
			return string.Format("{0} seconds", Mathf.FloorToInt( (timer as BuffTimerDuration).TimeLeft + 0.5f) );
		}
		else
		{
			return FormatDurationTimeInTicks((timer as BuffTimerScheduled).TimeLeft);
		}
	}
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	protected void Update()
	{
		// Hides the popup when the hovered buff is gone or expired; otherwise the text is rebuilt
		// every frame so the time-left values tick down.
		if (isHoveredOver && (buff == null || (buff != null && buff.Expired)))
		{
			NGuiWdwInfoPopup.Instance.Hide();
		}
		else if (isHoveredOver)
		{
			CalcBuffValues();
		}
		
		// If this a instanced icon, let it fadeout and remove itself
		if (IsHudIcon)
		{
			// Alpha drops by 0.05 per second, so an icon starting at full alpha fades out over
			// about 20 seconds before it is destroyed.
			float mult = Time.deltaTime * 0.05f;
			descriptionSprite.alpha -= mult;
			iconSprite.alpha -= mult;
			
			if (iconSprite.alpha <= 0.0f)
			{
				// iconSprite is this object's own sprite, so this removes the icon itself.
				Destroy(iconSprite.gameObject);
			}
		}
		
	}
	
	
	/// <summary>
	/// Disable this instance.
	/// </summary>
	protected void OnDisable()
	{
		// Hides only while this icon is hovered, so disabling an icon nobody points at leaves the
		// popup alone.
		if (isHoveredOver)
		{
			NGuiWdwInfoPopup.Instance.Hide();
		}
	}
	
	
	protected void OnHover(bool _isOver)
	{
		// Records the state first, so Update knows whether to refresh or hide the popup.
		isHoveredOver = _isOver;
		if (_isOver && buff != null)
		{
			// Show sets the title at once, and CalcBuffValues then fills in the content.
			NGuiWdwInfoPopup.Instance.Show(buff.Name, string.Empty);
			CalcBuffValues();
		}
		else
		{
			NGuiWdwInfoPopup.Instance.Hide();
		}
	}
}
