/// <summary>
/// Abstract base for packages passed to ConnectionManager.SendToServer.
/// </summary>
public abstract class NetPackage
{
}
