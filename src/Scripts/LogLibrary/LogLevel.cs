/*
 * Declares a single log level value, Warning.
 */
namespace LogLibrary
{
	public enum LogLevel
	{
		Warning
	}
}
