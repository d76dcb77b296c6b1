/*
 * Marks an expected failure whose message Host.Execute prints after "error: ".
 */
using System;

public class HostException : Exception
{
	public HostException(string _message) : base(_message)
	{
	}
}
