/*
 * Sends log lines to a replaceable listener, standard error by default. Warning formats its
 * arguments, then prefixes WRN.
 */
using System;

public static class Log
{
	public static Action<string> Listener = Console.Error.WriteLine;

	public static void Out(string _line)
	{
		Listener(_line);
	}

	public static void Warning(string _format, params object[] _args)
	{
		Out("WRN " + string.Format(_format, _args));
	}
}
