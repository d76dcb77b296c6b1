/// <summary>
/// A modifier carrying one float Value, which Buff.FromXml sets from XML.
/// </summary>
public class StatModifierMulValue : StatModifier
{
	public float Value;
}
