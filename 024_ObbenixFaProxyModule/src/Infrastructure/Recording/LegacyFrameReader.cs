/*
 * Turns the legacy protocol's byte stream into LegacyFrame results, which are added to the
 * caller's collection. Feed drives a four-state machine: a 32-byte frame header gives the command,
 * version, body size and attachment count. The body follows, then each attachment as a 32-byte
 * file header carrying a 64-bit size, followed by its data. Header bytes accumulate across calls
 * in one buffer. Payload is copied only when capture was on at the frame's first header byte, the
 * command is not a credential command, and the frame stays within the size cap. A header whose
 * version is not 2 stops parsing for good, and one Unsupported frame is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// Incremental parser of the traffic the legacy server exchanges on its ports. TCP read chunks
/// need not align with frames, so it buffers header fields and copies payload bytes only while
/// a frame is being captured.
/// <para/>
/// It is capture bookkeeping, separate from the pipe to the legacy server: even if it mis-parses,
/// the bytes keep flowing unchanged.
/// </summary>
public sealed class LegacyFrameReader
{
    /// <summary>
    /// 64 &lt;&lt; 20 is 64 MiB; a frame larger than the cap is reported as Oversized without its
    /// bytes.
    /// </summary>
    public const long DefaultMaxCapturedFrameBytes = 64 << 20;

    private const int HeaderSize = 32;
    private const byte SupportedVersion = 2;

    /// <summary>Password/token-carrying commands: only their header is ever captured.</summary>
    private static bool IsCredentialCommand(ushort command) => command is
        36
        or 101         // COM_JWT_AUTHENTICATION
        or 109         // COM_JWT_MOBILE_AUTHENTICATION
        or 505;

    private readonly long _maxCapturedFrameBytes;
    private readonly byte[] _header = new byte[HeaderSize];

    private Segment _segment = Segment.FrameHeader;
    /// <summary>
    /// Bytes of _header filled so far, from 0 to 32. Frame and file headers share this counter
    /// because only one header is ever in progress.
    /// </summary>
    private int _headerFilled;
    /// <summary>
    /// Bytes still expected in the current body or attachment segment.
    /// </summary>
    private long _remaining;

    /// <summary>
    /// Attachments still to read for the current frame, taken from header byte 25.
    /// </summary>
    private int _attachmentsLeft;
    private ushort _command;
    /// <summary>
    /// Total bytes seen for the frame so far, headers included; it is reported even when the bytes
    /// themselves are not kept.
    /// </summary>
    private long _length;
    private bool _capturing;
    private bool _redacted;
    private bool _oversized;
    private MemoryStream? _frameBytes;
    private bool _unsupported;
    private bool _unsupportedReported;

    public LegacyFrameReader(long maxCapturedFrameBytes = DefaultMaxCapturedFrameBytes)
    {
        _maxCapturedFrameBytes = maxCapturedFrameBytes;
    }

    public void Feed(ReadOnlySpan<byte> chunk, bool capture, ICollection<LegacyFrame> completed)
    {
        // Each step consumes part of the chunk and returns the rest. One chunk can therefore
        // complete several frames, or fill only part of one header.
        while (!_unsupported && !chunk.IsEmpty)
        {
            chunk = _segment switch
            {
                Segment.FrameHeader => ReadFrameHeader(chunk, capture, completed),
                Segment.FileHeader => ReadFileHeader(chunk, completed),
                _ => ReadBody(chunk, completed),
            };
        }

        // Reported once, and only while capturing; from then on Feed returns without reading the
        // chunk.
        if (_unsupported && capture && !_unsupportedReported)
        {
            _unsupportedReported = true;
            completed.Add(new LegacyFrame(_command, HeaderSize, null, LegacyFrameStatus.Unsupported));
        }
    }

    private ReadOnlySpan<byte> ReadFrameHeader(ReadOnlySpan<byte> chunk, bool capture, ICollection<LegacyFrame> completed)
    {
        if (_headerFilled == 0)
        {
            // Capture is fixed at the first header byte, so a frame keeps the setting it started
            // with even if the caller changes it mid-frame.
            _capturing = capture;
        }

        chunk = FillHeader(chunk);
        if (_headerFilled < HeaderSize)
        {
            return chunk;
        }

        _headerFilled = 0;
        // BitConverter uses the host's byte order, so on little-endian machines byte 20 is the low
        // byte of the command.
        _command = unchecked((ushort)BitConverter.ToInt16(_header, 20));

        if (_header[29] != SupportedVersion)
        {
            // Not protocol VERSION_2: framing cannot be followed, so stop parsing here.
            _unsupported = true;
            // Returning an empty span ends the Feed loop, and _unsupported keeps every later call
            // from parsing.
            return ReadOnlySpan<byte>.Empty;
        }

        var size = BitConverter.ToInt32(_header, 0);
        _attachmentsLeft = _header[25];
        _length = HeaderSize;
        _redacted = IsCredentialCommand(_command);
        _oversized = false;

        if (_capturing && !_redacted)
        {
            // A size of 100 needs 132 bytes against the cap. A negative size counts as 0.
            if ((long)HeaderSize + Math.Max(size, 0) > _maxCapturedFrameBytes)
            {
                _oversized = true;
            }
            else
            {
                // Preallocated for the header plus the body; attachments grow the stream as they
                // arrive.
                _frameBytes = new MemoryStream(HeaderSize + Math.Max(size, 0));
                _frameBytes.Write(_header);
            }
        }

        StartBody(Segment.Data, size, completed);
        return chunk;
    }

    private ReadOnlySpan<byte> ReadFileHeader(ReadOnlySpan<byte> chunk, ICollection<LegacyFrame> completed)
    {
        chunk = FillHeader(chunk);
        if (_headerFilled < HeaderSize)
        {
            return chunk;
        }

        _headerFilled = 0;
        _length += HeaderSize;
        var size = BitConverter.ToInt64(_header, 0);
        // Checked before this attachment's header is written. A frame whose attachments push it
        // past the cap drops what was already buffered and ends as Oversized.
        DropCaptureIfOver(HeaderSize + Math.Max(size, 0L));
        _frameBytes?.Write(_header);
        StartBody(Segment.FileData, size, completed);
        return chunk;
    }

    private ReadOnlySpan<byte> ReadBody(ReadOnlySpan<byte> chunk, ICollection<LegacyFrame> completed)
    {
        // _remaining can exceed the int range for large attachments, so the minimum is taken as a
        // long before the cast.
        var take = (int)Math.Min(_remaining, chunk.Length);
        _frameBytes?.Write(chunk[..take]);
        _length += take;
        _remaining -= take;
        if (_remaining == 0)
        {
            EndBody(completed);
        }

        return chunk[take..];
    }

    private void DropCaptureIfOver(long additionalBytes)
    {
        if (_frameBytes is not null && _frameBytes.Length + additionalBytes > _maxCapturedFrameBytes)
        {
            _frameBytes = null;
            _oversized = true;
        }
    }

    private ReadOnlySpan<byte> FillHeader(ReadOnlySpan<byte> chunk)
    {
        var take = Math.Min(HeaderSize - _headerFilled, chunk.Length);
        chunk[..take].CopyTo(_header.AsSpan(_headerFilled));
        _headerFilled += take;
        return chunk[take..];
    }

    private void StartBody(Segment segment, long size, ICollection<LegacyFrame> completed)
    {
        _segment = segment;
        // A zero or negative size ends the segment at once; for example, a frame with no body and
        // no attachments completes right after its header.
        _remaining = Math.Max(size, 0L);
        if (_remaining == 0)
        {
            EndBody(completed);
        }
    }

    private void EndBody(ICollection<LegacyFrame> completed)
    {
        // Only finished attachments count down, not the main body. A frame with 2 attachments
        // therefore goes through Data, then FileHeader and FileData twice.
        if (_segment == Segment.FileData)
        {
            _attachmentsLeft--;
        }

        if (_attachmentsLeft > 0)
        {
            _segment = Segment.FileHeader;
            return;
        }

        if (_capturing)
        {
            // Redacted takes precedence over Oversized, and only Recorded frames carry bytes.
            completed.Add(_redacted
                ? new LegacyFrame(_command, _length, null, LegacyFrameStatus.Redacted)
                : _oversized
                    ? new LegacyFrame(_command, _length, null, LegacyFrameStatus.Oversized)
                    : new LegacyFrame(_command, _length, _frameBytes!.ToArray(), LegacyFrameStatus.Recorded));
        }

        _frameBytes = null;
        _segment = Segment.FrameHeader;
    }

    private enum Segment
    {
        FrameHeader,
        Data,
        FileHeader,
        FileData,
    }
}
