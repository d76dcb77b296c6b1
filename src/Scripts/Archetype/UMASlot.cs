/// <summary>
/// Declares no members, so its instances carry no state or behaviour.
/// </summary>
public class UMASlot
{
}
