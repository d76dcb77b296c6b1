/// <summary>
/// A modifier with a Value and a Frequency, both read from XML by Buff.FromXml.
/// </summary>
public class StatModifierValueOT : StatModifier
{
	public float Value;
	public float Frequency;
}
