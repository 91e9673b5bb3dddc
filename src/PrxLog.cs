/*
 * Keeps process-wide logging state in static properties and writes warnings to standard error only
 * when the current level is WARNING or more verbose.
 */
using System;

namespace Proxy.Mono.Utility.PrxLog
{
	public enum LogLevel { NONE, ERROR, WARNING, INFO, DEBUG }

	public static class LogManager
	{
		public static LogLevel LogLevel { get; set; } = LogLevel.WARNING;
		public static ulong DebugFlags { get; set; }
		public static Logger PrxLog { get; } = new Logger();
	}

	public class Logger
	{
		public void WriteWarning(string source, int threadId, string format, params object[] args)
		{
			// Enum order lets INFO and DEBUG pass too, while NONE and ERROR suppress the message.
			if (LogManager.LogLevel >= LogLevel.WARNING)
				Console.Error.WriteLine($"WARNING {source} [{threadId}] " + string.Format(format, args));
		}
	}
}
