using System;

public static class Log
{
	public static void Warning(string _format, params object[] _args)
	{
		Console.Error.WriteLine("WRN " + string.Format(_format, _args));
	}
}
