/*
 * Wraps a writable stream as a write-only, forward-only stream that passes written bytes to an
 * shyfpw encoder, which outputs to an shyfpv writer over that stream. The constructor checks the
 * level and the target, builds the writer and then the encoder, seeds the checksum and calls
 * qgojei. Write hands data to the encoder in a loop and folds encoder.ihfkwz into a running
 * checksum whenever the encoder takes less than it was offered. Close runs qgojek and closes the
 * underlying stream unless leaveOpen was set. WriteFooter appends six fixed bytes and then the
 * checksum.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class CompressionStream : Stream
    {
        [Flags]
        private enum TraceFlags : uint
        {
            None = 0u,

            Info = 1u,

            Detail = 2u,

            All = uint.MaxValue
        }

        /// <summary>
        /// Running sum of the input bytes accepted by Write, reported by Position.
        /// </summary>
        private int totalWritten;

        private bool leaveOpen;

        private shyfpw encoder;

        /// <summary>
        /// Updated in Write each time the encoder takes less than offered, and written out by
        /// WriteFooter.
        /// </summary>
        private uint checksum;

        private Stream baseStream;

        private shyfpv writer;

        private int compressionLevel;

        /// <summary>
        /// Mask compared with the flags passed to Trace; only messages whose flags overlap it are
        /// printed.
        /// </summary>
        private TraceFlags traceFlags = (TraceFlags)(uint)shyhmb.dpdmfl(20);

        public int Level => compressionLevel;

        public CompressionStream(Stream stream)
            : this(stream, CompressionSettings.MaxLevel, shyhmb.dpdmfl(3) != 0)
        {
        }

        public CompressionStream(Stream stream, int level)
            : this(stream, level, shyhmb.dpdmfl(3) != 0)
        {
        }

        public CompressionStream(Stream stream, bool leaveOpen)
            : this(stream, CompressionSettings.MaxLevel, leaveOpen)
        {
        }

        public CompressionStream(Stream stream, int level, bool leaveOpen)
        {
            // The level must lie between MinLevel and MaxLevel inclusive, otherwise the
            // constructor fails before it touches the stream.
            if (level < CompressionSettings.MinLevel || level > CompressionSettings.MaxLevel)
            {
                throw new ArgumentException(string.Format(shyhme.dpdmfv("", 62907), level, CompressionSettings.MinLevel, CompressionSettings.MaxLevel), shyhme.dpdmfv("", 57482));
            }

            baseStream = stream;
            if (!baseStream.CanWrite)
            {
                throw new ArgumentException(shyhme.dpdmfv("", 59350), shyhme.dpdmfv("", 61917));
            }

            // The writer must exist before the encoder, since the encoder is built on it with the
            // chosen level.
            writer = new shyfpv(baseStream);
            compressionLevel = level;
            encoder = new shyfpw(writer, level);
            this.leaveOpen = leaveOpen;
            checksum = (uint)shyhmb.dpdmfl(3);
            qgojei();
        }

        public override void Close()
        {
            if (baseStream == null)
            {
                return;
            }

            // The base stream is copied to a local first, so the close below uses the reference
            // held before qgojek runs.
            Stream stream = baseStream;
            qgojek();
            if (!leaveOpen)
            {
                stream.Close();
            }
        }

        public override void Flush()
        {
            Stream stream = baseStream;
            if (stream != null)
            {
                writer.csinui();
                baseStream.Flush();
            }
        }

        private void WriteFooter()
        {
            // The six bytes are the low eight bits of shyhmb.dpdmfl results, followed by the
            // checksum through csinuh and then csinuj on the writer.
            writer.csinug((byte)shyhmb.dpdmfl(111));
            writer.csinug((byte)shyhmb.dpdmfl(196));
            writer.csinug((byte)shyhmb.dpdmfl(1655));
            writer.csinug((byte)shyhmb.dpdmfl(159));
            writer.csinug((byte)shyhmb.dpdmfl(228));
            writer.csinug((byte)shyhmb.dpdmfl(287));
            writer.csinuh(checksum);
            writer.csinuj();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Offset, count and their sum are all checked before the stream state, so bad
            // arguments throw IndexOutOfRangeException even on a closed stream. For example,
            // offset 4 and count 10 on a 12-byte buffer give end 14 and throw.
            if (offset < shyhmb.dpdmfl(3))
            {
                throw new IndexOutOfRangeException(string.Format(shyhme.dpdmfv("", 59825), offset));
            }

            if (count < shyhmb.dpdmfl(3))
            {
                throw new IndexOutOfRangeException(string.Format(shyhme.dpdmfv("", 60825), count));
            }

            int end = offset + count;
            int length = buffer.Length;
            if (end > length)
            {
                throw new IndexOutOfRangeException(string.Format(shyhme.dpdmfv("", 62011), offset, count, buffer.Length));
            }

            if (baseStream == null)
            {
                throw new IOException(shyhme.dpdmfv("", 62399));
            }

            // A zero count returns after the checks, leaving the encoder, checksum and
            // totalWritten untouched.
            if (count == 0)
            {
                return;
            }

            int written = shyhmb.dpdmfl(3);
            int remaining = count;
            while (true)
            {
                // umwibr returns how many of the remaining bytes it took. When that is fewer than
                // offered, umwibu is called, encoder.ihfkwz is mixed into the checksum, and offset
                // moves past the consumed bytes.
                int consumed = encoder.umwibr(buffer, offset, remaining);
                if (consumed != remaining)
                {
                    _ = writer.nvbyad;
                    encoder.umwibu();
                    // The checksum is rebuilt by ORing its left-shifted and right-shifted copies
                    // before the XOR with encoder.ihfkwz. Both shift amounts come from
                    // shyhmb.dpdmfl.
                    checksum = checksum << shyhmb.dpdmfl(2) | checksum >> shyhmb.dpdmfl(100);
                    checksum ^= encoder.ihfkwz;
                    offset += consumed;
                }

                remaining -= consumed;
                written += consumed;
                // The loop ends once remaining falls to or below a shyhmb.dpdmfl bound, and the
                // bytes taken are then added to totalWritten.
                if (remaining <= shyhmb.dpdmfl(3))
                {
                    break;
                }
            }

            totalWritten += written;
        }

        public override bool CanRead => shyhmb.dpdmfl(3) != 0;

        public override bool CanSeek => shyhmb.dpdmfl(3) != 0;

        public override bool CanWrite
        {
            get
            {
                // Once baseStream is null, reading CanWrite throws ObjectDisposedException instead
                // of returning false.
                if (baseStream == null)
                {
                    throw new ObjectDisposedException(shyhme.dpdmfv("", 63156));
                }

                return baseStream.CanWrite;
            }
        }

        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override long Position
        {
            get
            {
                // This counts the input bytes accepted by Write, not the bytes that reach the
                // underlying stream.
                return totalWritten;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to Trace are removed unless the Trace symbol
        /// is defined where they are made.
        /// </summary>
        [Conditional("Trace")]
        private void Trace(TraceFlags flags, string format, params object[] args)
        {
            if ((flags & traceFlags) == 0)
            {
                return;
            }

            int hashCode = Thread.CurrentThread.GetHashCode();
            // The console colour comes from the thread hash code modulo one shyhmb.dpdmfl value
            // plus another, so output from different threads can differ in colour.
            Console.ForegroundColor = (ConsoleColor)(hashCode % shyhmb.dpdmfl(4) + shyhmb.dpdmfl(15));
            Console.Write(shyhme.dpdmfv("", 60271), hashCode);
            Console.WriteLine(format, args);
            Console.ResetColor();
        }
    }
}
