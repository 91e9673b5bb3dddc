/*
 * Reads the Logging section of a property list in the user's Library/Preferences folder and copies
 * its level and flags into LogManager, starting from the current LogManager values.
 */
using System;
using System.IO;
using Foundation;
using Proxy.Mono.Utility.PrxLog;
using System.Threading;

namespace Proxy.Mono.Mac.DebugLogSettings
{
	public class DebugLogSettings
	{
		string logFileBaseName;
		public DebugLogSettings(string logFileBaseName)
		{
			this.logFileBaseName = logFileBaseName;
		}

		public void LoadLogSettings()
		{
			// Current values go in first, so missing keys, an unreadable file or a failed read
			// leave them unchanged.
			LogLevel level = LogManager.LogLevel;
			ulong debugFlags = LogManager.DebugFlags;

			ReadLogConfig(ref level, ref debugFlags);
 
			LogManager.LogLevel = level;
			LogManager.DebugFlags = debugFlags;
		}

		private void ReadLogConfig(ref LogLevel level, ref ulong debugFlags)
		{
			try
			{
				// The base name is used as given, with no extension added.
				NSDictionary RootDict = NSMutableDictionary.FromFile(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Library/Preferences/", logFileBaseName));
				if (RootDict != null)
				{
					NSDictionary loggingProperties = RootDict["Logging"] as NSDictionary;
					if (loggingProperties != null)
					{
						if (loggingProperties.ObjectForKey(new NSString("Level")) != null)
						{
							// Matching is case-sensitive, so an unrecognised string such as
							// "error" keeps the current level.
							switch ((string)(loggingProperties["Level"] as NSString))
							{
								case "Error":
									level = LogLevel.ERROR;
									break;
								case "Warning":
									level = LogLevel.WARNING;
									break;
								case "Info":
									level = LogLevel.INFO;
									break;
								case "Debug":
									level = LogLevel.DEBUG;
									break;
								case "None":
									level = LogLevel.NONE;
									break;
								default:
									break;
							}
						}

						if (loggingProperties.ObjectForKey(new NSString("Flags")) != null)
						{
							// A Flags value that is not a number throws here, and the catch below
							// handles it.
							debugFlags = (loggingProperties["Flags"] as NSNumber).UInt64Value;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged, not rethrown, so a level already read is still applied.
				LogManager.PrxLog.WriteWarning("Proxy", Thread.CurrentThread.ManagedThreadId, "Failed to read log config! Exception: {0}\n\n{1}", ex.Message, ex.StackTrace);
			}
		}
	}
}
