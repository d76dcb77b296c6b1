// Stand-in for the game's sound manager: no sound is played here; each sound is logged by name.
namespace Audio
{
	public static class Manager
	{
		public static void PlayInsidePlayerHead(string _soundGroupName)
		{
			Log.Out("sound " + _soundGroupName);
		}
	}
}
