/*
 * Exposes a byte array as a read-only stream restricted to the regions listed in a segment table
 * of start offsets and lengths. Read walks the table in order, jumps the shared position cursor
 * over any gap to the next segment start, and copies no further than that segment's end. ReadByte
 * is built on Read through a reused scratch buffer. Seek, Position, Length and the write members
 * do not track or change the stream.
 */
using System;
using System.IO;

namespace Iron.BarCode.Extensions;

internal class SegmentedStream : Stream
{
    private readonly byte[] data;

    /// <summary>
    /// Start offsets and lengths into data, read at index steps fixed by Read's loop; segments must
    /// be listed in ascending order for the forward-only cursor to reach each one.
    /// </summary>
    private readonly int[] segments;

    /// <summary>
    /// Index into data rather than into the logical stream; only Read moves it, and only forward.
    /// </summary>
    private int position;

    /// <summary>
    /// Scratch buffer reused by every ReadByte call.
    /// </summary>
    private readonly byte[] singleByteBuffer = new byte[orrbkn.jcomog(2)];

    internal SegmentedStream(byte[] data, int[] segments)
    {
        this.data = data;
        this.segments = segments;
    }

    public override void Flush()
    {
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException(orrbkm.jcomod(15923), orrbkm.jcomod(15900));
        }
        if (offset < orrbkn.jcomog(1) || offset > buffer.Length || count < orrbkn.jcomog(1) || offset + count > buffer.Length || offset + count < orrbkn.jcomog(1))
        {
            throw new ArgumentOutOfRangeException(orrbkm.jcomod(16090), orrbkm.jcomod(16056));
        }
        if (count == 0)
        {
            return orrbkn.jcomog(1);
        }
        // Stops once position reaches the end of the segment described by the table's trailing
        // entries.
        if (position >= segments[segments.Length - orrbkn.jcomog(0)] + segments[segments.Length - orrbkn.jcomog(2)])
        {
            return 0;
        }
        for (int index = orrbkn.jcomog(1); index < segments.Length; index += orrbkn.jcomog(0))
        {
            int segmentStart = segments[index];
            int segmentEnd = segmentStart + segments[index + orrbkn.jcomog(2)];
            // Skips the gap bytes before this segment.
            if (position < segmentStart)
            {
                position = segmentStart;
            }
            if (position >= segmentStart && position < segmentEnd)
            {
                // A read never crosses a segment end, so callers may get fewer bytes than
                // requested and must call again.
                int bytesToCopy = Math.Min(count, segmentEnd - position);
                Array.Copy(data, position, buffer, offset, bytesToCopy);
                position += bytesToCopy;
                return bytesToCopy;
            }
        }
        return 0;
    }

    public override int ReadByte()
    {
        if (Read(singleByteBuffer, orrbkn.jcomog(1), orrbkn.jcomog(2)) != orrbkn.jcomog(2))
        {
            return -1;
        }
        return singleByteBuffer[orrbkn.jcomog(1)] & orrbkn.jcomog(19);
    }

    /// <summary>
    /// Ignores its arguments and leaves position unchanged.
    /// </summary>
    public override long Seek(long offset, SeekOrigin origin)
    {
        return orrbkn.jcomog(1);
    }

    public override void SetLength(long value)
    {
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
    }

    public override void WriteByte(byte value)
    {
    }

    public override bool CanRead => orrbkn.jcomog(2) != 0;

    public override bool CanSeek => orrbkn.jcomog(1) != 0;

    public override bool CanWrite => orrbkn.jcomog(1) != 0;

    public override long Length => orrbkn.jcomog(1);

    public override long Position
    {
        get
        {
            return orrbkn.jcomog(1);
        }
        set
        {
        }
    }
}
