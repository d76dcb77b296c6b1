// Stand-in for the Steam sign-in: the stored login is kept in memory, and LoginReset forgets it.
public static class GameAuthData
{
	public static string Login;

	public static void LoginReset()
	{
		Login = null;
	}
}
