/*
 * Base for buff modifiers, holding the Stat a modifier targets and its own timer. ClassId maps the
 * runtime type's name onto the enum member with the same spelling.
 */
using System;

public class StatModifier
{
	public enum EnumStatModifierClassId
	{
		StatModifierValueOT,
		StatModifierSetValue,
		StatModifierModifyValue,
		StatModifierMulValue,
		StatModifierMax
	}

	public Stat Stat;
	public BuffTimer Timer = BuffTimer.Null;

	public EnumStatModifierClassId ClassId
	{
		get { return Enum.Parse<EnumStatModifierClassId>(GetType().Name); }
	}
}
