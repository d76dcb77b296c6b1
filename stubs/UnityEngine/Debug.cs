// Stand-in for the Unity engine's Debug: log messages go to the console.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object _message)
		{
			System.Console.WriteLine(_message);
		}
	}
}
