/*
 * Base timer that never ends, because its Run always returns true. FromXml picks a seconds-based
 * timer when a seconds attribute exists, a tick-based one for a ticks attribute, and otherwise the
 * shared Null instance.
 */
using System.Globalization;
using System.Xml;

public class BuffTimer
{
	public static readonly BuffTimer Null = new BuffTimer();

	public virtual bool Run(float _seconds)
	{
		return true;
	}

	public static BuffTimer FromXml(XmlElement _e)
	{
		if (_e.HasAttribute("seconds"))
		{
			return new BuffTimerDuration(float.Parse(_e.GetAttribute("seconds"), CultureInfo.InvariantCulture));
		}
		return _e.HasAttribute("ticks") ? new BuffTimerScheduled(int.Parse(_e.GetAttribute("ticks"))) : Null;
	}
}
