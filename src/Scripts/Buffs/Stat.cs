/// <summary>
/// Holds a stat's base value; modifiers refer to it by instance.
/// </summary>
public class Stat
{
	public float OriginalValue;

	public Stat(float _originalValue)
	{
		OriginalValue = _originalValue;
	}
}
