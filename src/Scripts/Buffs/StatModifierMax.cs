/// <summary>
/// A modifier carrying one float Value, which Buff.FromXml sets from XML.
/// </summary>
public class StatModifierMax : StatModifier
{
	public float Value;
}
