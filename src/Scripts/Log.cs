using System;

public static class Log
{
	public static event Action<string> LogCallbacks;

	public static void Out(string _format, params object[] _args)
	{
		Write("INF " + string.Format(_format, _args));
	}

	public static void Warning(string _format, params object[] _args)
	{
		Write("WRN " + string.Format(_format, _args));
	}

	static void Write(string _line)
	{
		if (LogCallbacks != null)
		{
			LogCallbacks(_line);
		}
		else
		{
			Console.Error.WriteLine(_line);
		}
	}
}
