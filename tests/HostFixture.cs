/*
 * Runs each line in order and returns only the last output, or "" for none.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class HostFixture
{
	public static string Run(this Host _host, params string[] _lines)
	{
		string output = "";
		foreach (string line in _lines)
		{
			output = _host.Execute(line);
		}
		return output;
	}
}
