/*
 * Writes formatted log messages to standard error, each optionally preceded by the source name
 * inserted into a format string from wcrmyh.sqfrgm.
 */
using System;

#pragma warning disable

namespace DrabeRelCode.Extensions
{
	sealed class ConsoleErrorLog
	{
		public void Write(wcriyt level, String source, String format, params Object[] args)
		{
			if (source != null)
			{
				Console.Error.Write(wcrmyh.sqfrgm("", 62121), source);
			}
			// Format and args go straight to Console.Error.Write, so placeholders in the message
			// must match args.
			Console.Error.Write(format, args);
			Console.Error.Write(wcrmyh.sqfrgm("", 58759));
		}
		public void WriteWithData(wcriyt level, Object data, String source, String format, params Object[] args)
		{
		}
		public void WriteMarked(wcriyt level, String source, String format, params Object[] args)
		{
			if (source != null)
			{
				Console.Error.Write(wcrmyh.sqfrgm("", 61382), source);
			}
			// Unlike Write, two wcrmyh.sqfrgm strings come before the message and none after it.
			Console.Error.Write(wcrmyh.sqfrgm("", 63607));
			Console.Error.Write(wcrmyh.sqfrgm("", 58927));
			Console.Error.Write(format, args);
		}
		public void WriteMarkedWithData(wcriyt level, Object data, String source, String format, params Object[] args)
		{
		}
	}
}
