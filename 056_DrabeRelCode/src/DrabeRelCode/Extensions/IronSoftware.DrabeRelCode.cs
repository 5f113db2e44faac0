/*
 * Defines option, context and writer types for a message protocol. ProtocolOptions holds one
 * upnqje format value, fixed at construction, and its Default and Binary properties build it from
 * upnrho.qvqupb with 2 and 3. ProtocolContext.Create and MessageWriter.Create return upnqty and
 * upnqua instances.
 */
namespace DrabeRelCode.Extensions
{
	using System;
	using System.IO;

internal sealed class ProtocolOptions {

  private readonly upnqje format;

  /// <summary>
  /// Leaves format at its default value for upnqje.
  /// </summary>
  internal ProtocolOptions() {}

  public ProtocolOptions(upnqje format) : this() {
    this.format = format;
  }

  [Obsolete("Must not specify an embedding option anymore.")]
  public ProtocolOptions(upnqjd embeddingOption) : this() {
    // The embeddingOption argument is ignored, so this sets the same format that Binary uses.
    format = (upnqje)upnrho.qvqupb(3);
  }

  [Obsolete("Must not specify an embedding option anymore.")]
  public ProtocolOptions(upnqje format, upnqjd embeddingOption) : this(format) {
  }

  /// <summary>
  /// Reads no instance state and returns the same converted value on every call.
  /// </summary>
  public upnqjd EmbeddingOption { get { return (upnqjd)upnrho.qvqupb(3); } }

  public upnqje Format { get { return format; } }

  /// <summary>
  /// Each read builds a new instance, so two reads give distinct objects.
  /// </summary>
  public static ProtocolOptions Default { get { return new ProtocolOptions((upnqje)upnrho.qvqupb(2)); } }

  public static ProtocolOptions Binary { get { return new ProtocolOptions((upnqje)upnrho.qvqupb(3)); } }

}
 }
namespace DrabeRelCode.Extensions {
  internal class ProtocolContext {
    internal ProtocolContext() {}
    public static ProtocolContext Create() { return new upnqty(); }
  }
  }
namespace DrabeRelCode.Extensions {
  internal abstract class MessageWriter {
    internal MessageWriter() { }
    public static MessageWriter Create() {
      return new upnqua();
    }
    public upnquc Settings { get { return settings; } set { settings = value; } }

    /// <summary>
    /// Stays null until Settings is assigned.
    /// </summary>
    private upnquc settings;

    /// <summary>
    /// Writes the given message data to the given stream.
    /// </summary>
    public abstract void WriteTo(System.IO.Stream stream);
  }
  }
namespace DrabeRelCode.Extensions {
  internal abstract class ProtocolBase {
    protected ProtocolBase() { }
  }
  }
