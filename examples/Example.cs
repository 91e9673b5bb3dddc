/*
 * Applies log settings named by the first argument, then prints level and flags.
 */
#:project ../src
using Proxy.Mono.Mac.DebugLogSettings;
using Proxy.Mono.Utility.PrxLog;

new DebugLogSettings(args[0]).LoadLogSettings();
Console.WriteLine($"Level {LogManager.LogLevel}, Flags {LogManager.DebugFlags}");
