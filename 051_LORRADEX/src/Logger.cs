/*
 * Static logging hub: Init replaces both handlers and the debug flag. LogMessage forwards only in
 * debug mode, while LogException always forwards, to the message handler with an "Exception: "
 * prefix and to the exception handler. Missing handlers are skipped, but ex must be non-null.
 */
using System;

namespace LORRADEX
{
	public class Logger
	{
		private static Action<string, string> LogHandler;
		private static Action<string, Exception> LogExceptionHandler;

		public static bool IsDebugMode { get; private set; }

		public static void Init(Action<string, string> logHandler = null, Action<string, Exception> logExceptionHandler = null, bool isDebugMode = false)
		{
			LogHandler = logHandler;
			LogExceptionHandler = logExceptionHandler;
			IsDebugMode = isDebugMode;
		}

		public static void LogMessage(string source, string message)
		{
			if (IsDebugMode)
			{
				LogHandler?.Invoke(source, message);
			}
		}

		public static void LogException(string source, Exception ex)
		{
			LogHandler?.Invoke(source, "Exception: " + ex.Message);
			LogExceptionHandler?.Invoke(source, ex);
		}
	}
}
