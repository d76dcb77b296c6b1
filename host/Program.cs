/*
 * Creates the host, then executes each line from the file named by the first argument, or from
 * standard input, printing only non-empty output.
 */
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] _args)
	{
		Host host = new Host();
		TextReader input = _args.Length > 0 ? new StreamReader(_args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string output = host.Execute(line);
			if (output.Length > 0)
			{
				Console.WriteLine(output);
			}
		}
	}
}
