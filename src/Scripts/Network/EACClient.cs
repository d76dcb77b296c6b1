// Stand-in for the anti-cheat client: no anti-cheat module is loaded here, so anti-cheat is never enabled.
public class EACClient : SingletonMonoBehaviour<EACClient>
{
	public bool IsAntiCheatEnabled()
	{
		return false;
	}
}
