// Stand-in for the game's sound: nothing is played here; each sound asked for is logged by name.
namespace Audio
{
	public static class Manager
	{
		public static void PlayInsidePlayerHead(string _soundGroupName)
		{
			Log.Out("Sound {0}", _soundGroupName);
		}
	}
}
