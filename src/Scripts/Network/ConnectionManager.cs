public class ConnectionManager : SingletonMonoBehaviour<ConnectionManager>
{
	public void SendToServer(NetPackage _package, bool _flush)
	{
		Log.Warning("Not connected to a server: {0} not sent", _package.GetType().Name);
	}
}
