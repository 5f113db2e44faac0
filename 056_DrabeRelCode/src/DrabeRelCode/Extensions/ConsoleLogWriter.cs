/*
 * Writes a formatted log message to the standard error stream, prefixed by the key and a colon
 * when one is given and followed by a string from upnrhr.qvqupl; the marked variant also writes
 * another such string before the message.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
  internal sealed class ConsoleLogWriter
  {
    public void Write(upnmxg source, String key, String format, params Object[] fargs)
    {
      TextWriter writer = Console.Error;
      // A null key drops the prefix, but an empty key still writes ": ".
      if ((key != null))
      {
        writer.Write("{0}: ", key);
      }
      // Composite formatting applies, so a placeholder index beyond fargs throws FormatException
      // after the prefix is already written.
      writer.Write(format, fargs);
      writer.Write(upnrhr.qvqupl("", 63079));
    }

    public void WriteWithSender(upnmxg source, Object sender, String key, String format, params Object[] fargs)
    {
    }

    public void WriteMarked(upnmxg source, String key, String format, params Object[] fargs)
    {
      TextWriter writer = Console.Error;
      if ((key != null))
      {
        writer.Write("{0}: ", key);
      }
      writer.Write(upnrhr.qvqupl("", 58033));
      writer.Write(format, fargs);
      writer.Write(upnrhr.qvqupl("", 60576));
    }

    public void WriteMarkedWithSender(upnmxg source, Object sender, String key, String format, params Object[] fargs)
    {
    }

    public ConsoleLogWriter()
    {
    }
  }
}
