/*
 * Tests DebugLogSettings by writing a Logging dictionary into a temporary plist under a fresh
 * HOME, loading it, and checking what reaches LogManager's shared static state and standard error.
 */
using System;
using System.IO;
using Proxy.Mono.Mac.DebugLogSettings;
using Proxy.Mono.Utility.PrxLog;
using Xunit;

public class DebugLogSettingsTests
{
	static void Load(string logging)
	{
		string home = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Directory.CreateDirectory(home + "/Library/Preferences").FullName + "/t.plist",
			"<plist><dict><key>Logging</key><dict>" + logging + "</dict></dict></plist>");
		Environment.SetEnvironmentVariable("HOME", home);
		new DebugLogSettings("t.plist").LoadLogSettings();
	}

	[Fact]
	public void AppliesLevelAndFlagsAndKeepsThemOtherwise()
	{
		Load("<key>Level</key><string>Debug</string><key>Flags</key><integer>5</integer>");
		Assert.Equal((LogLevel.DEBUG, 5UL), (LogManager.LogLevel, LogManager.DebugFlags));
		// An unknown level name and a missing Flags key leave the previous DEBUG and 5 in place,
		// because the static state carries over.
		Load("<key>Level</key><string>Loud</string>");
		Assert.Equal((LogLevel.DEBUG, 5UL), (LogManager.LogLevel, LogManager.DebugFlags));
	}

	[Fact]
	public void FlagsNotANumberWarnsUnlessLevelIsNone()
	{
		string flagsNotANumber = "<key>Level</key><string>Info</string><key>Flags</key><string>x</string>";
		var error = new StringWriter();
		// Captures standard error, where Logger.WriteWarning writes.
		Console.SetError(error);
		LogManager.LogLevel = LogLevel.WARNING;
		Load(flagsNotANumber);
		Assert.Contains("Failed to read log config!", error.ToString());
		Assert.Equal(LogLevel.INFO, LogManager.LogLevel);
		error.GetStringBuilder().Clear();
		// With level NONE the logger's level check drops the warning, so the captured output stays
		// empty.
		LogManager.LogLevel = LogLevel.NONE;
		Load(flagsNotANumber);
		Assert.Equal("", error.ToString());
	}
}
