/*
 * A buff bundles a lifetime timer with stat modifiers, and each modifier has its own timer.
 * FromXml builds a buff from the matching buff element of buffs.xml, creating each modifier by
 * reflection from its class, stat and value attributes. Run advances every timer by the same
 * number of seconds, and the owner drops the buff once Expired is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

public class Buff
{
	public string Name;
	public string Description;
	public BuffTimer Timer = BuffTimer.Null;
	public List<StatModifier> StatModifiers = new List<StatModifier>();

	public bool Expired { get; private set; }

	public void Run(float _seconds)
	{
		// Expired latches: once the buff's timer reports finished, this stays true whatever later
		// runs return.
		Expired = Expired || !Timer.Run(_seconds);
		// A modifier whose own timer has run out is dropped while the buff lives on; a modifier
		// with the shared Null timer never expires.
		StatModifiers.RemoveAll(m => !m.Timer.Run(_seconds));
	}

	/// <summary>
	/// Returns a buff for the first buff element whose name matches exactly, or null when none
	/// does; the file is read again on each call.
	/// </summary>
	public static Buff FromXml(string _name, EntityStats _stats)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(Path.Combine(AppContext.BaseDirectory, "Data", "Config", "buffs.xml"));
		foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("buff"))
		{
			if (e.GetAttribute("name") != _name)
			{
				continue;
			}
			Buff buff = new Buff { Name = _name, Description = e.GetAttribute("description"), Timer = BuffTimer.FromXml(e) };
			foreach (XmlElement m in e.GetElementsByTagName("modifier"))
			{
				StatModifier modifier = (StatModifier)Activator.CreateInstance(Type.GetType(m.GetAttribute("class")));
				// The stat attribute must name a public field of EntityStats holding a Stat, and
				// the modifier then points at that field's instance in _stats.
				modifier.Stat = (Stat)typeof(EntityStats).GetField(m.GetAttribute("stat")).GetValue(_stats);
				modifier.Timer = BuffTimer.FromXml(m);
				// Value is set by reflection because each modifier subclass declares its own Value
				// field. Parsing uses the invariant culture, so "0.5" reads as a half on any
				// system locale.
				modifier.GetType().GetField("Value").SetValue(modifier, float.Parse(m.GetAttribute("value"), CultureInfo.InvariantCulture));
				if (modifier is StatModifierValueOT)
				{
					((StatModifierValueOT)modifier).Frequency = float.Parse(m.GetAttribute("frequency"), CultureInfo.InvariantCulture);
				}
				buff.StatModifiers.Add(modifier);
			}
			return buff;
		}
		return null;
	}
}
