/*
 * Positional records describing one frame and one per-connection traffic entry.
 */
namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// Record equality compares Bytes by array reference, not by contents.
/// </summary>
public readonly record struct LegacyFrame(
    ushort Command,
    long Length,
    byte[] Bytes,
    LegacyFrameStatus Status);

public sealed record LegacyTrafficEntry(
    string ConnectionId,
    ushort Command,
    long Length,
    string FrameBase64,
    LegacyFrameStatus FrameStatus,
    long ServerBytesBefore);
