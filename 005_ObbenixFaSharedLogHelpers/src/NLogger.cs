/*
 * Wraps a named NLog logger from NLogHelper for Info, Debug and Error messages; it passes no log
 * directory, so one is set only elsewhere.
 */
using System.Runtime.CompilerServices;
using NLog;

namespace Obbenix.Fa.Shared.LogHelpers;

public class NLogger
{
	public static ILogger GetLogger(string name)
	{
		return NLogHelper.GetNLogger(name, false, null);
	}

	public Logger Logger { get; }

	public NLogger(string loggerName)
	{
		Logger = NLogHelper.GetNLogger(loggerName, false, null);
	}
	
	/// <summary>
	/// message is an NLog format string filled from args.
	/// </summary>
	public void LogInfo(string message, params object[] args)
	{
		Logger.Info(message, args);
	}

	public void LogDebugInfo(string message, params object[] args)
	{
		Logger.Debug(message, args);
	}

	public void LogError(string message, params object[] args)
	{
		Logger.Error(message, args);
	}
}
