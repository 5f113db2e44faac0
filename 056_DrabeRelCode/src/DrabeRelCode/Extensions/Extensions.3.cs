/*
 * Raises four events through lock-free subscription, reads a whole stream into a byte array for
 * offset-based reads of bytes and 16- and 32-bit integers, and sets up the base of an element
 * model. In that model an abstract element holds a serializer, options, an info record and data
 * built on first use. The element's constructor sets the serializer's Owner back to itself, so a
 * serializer is tied to the element it was passed to. ElementInfo carries dimensions, resolutions,
 * offsets, flags and a measure unit for an element.
 */
using System;
using System.Collections.Generic;
using DrabeRelCode;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// A boilerplate event handler class.
    /// </summary>
    internal sealed class BarcodeEventSource
    {
        /// <summary>
        /// Holds the Started subscribers, or null when there are none.
        /// </summary>
        private wbbpyu startedHandler;
        public event wbbpyu Started
        {
            // Lock-free add: combine into a snapshot, then CompareExchange stores the result only
            // if the field still holds that snapshot. If another thread changed it in between, the
            // returned value differs from b and the loop retries with the newer list.
            add
            {
                wbbpyu b;
                wbbpyu a = this.startedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyu>(ref this.startedHandler, (wbbpyu)System.Delegate.Combine((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
            // Same retry loop as add, using Delegate.Remove, which leaves the field null once the
            // last handler is taken out.
            remove
            {
                wbbpyu b;
                wbbpyu a = this.startedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyu>(ref this.startedHandler, (wbbpyu)System.Delegate.Remove((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
        }

        /// <summary>
        /// Subscribers of ProgressChanged, updated only through the compare-and-swap loops below.
        /// </summary>
        private wbbpyv progressChangedHandler;

        public event wbbpyv ProgressChanged
        {
            add
            {
                wbbpyv b;
                wbbpyv a = this.progressChangedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyv>(ref this.progressChangedHandler, (wbbpyv)System.Delegate.Combine((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
            remove
            {
                wbbpyv b;
                wbbpyv a = this.progressChangedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyv>(ref this.progressChangedHandler, (wbbpyv)System.Delegate.Remove((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
        }

        /// <summary>
        /// Subscribers of ItemCompleted; it shares the wbbpyv delegate type with ProgressChanged.
        /// </summary>
        private wbbpyv itemCompletedHandler;

        public event wbbpyv ItemCompleted
        {
            add
            {
                wbbpyv b;
                wbbpyv a = this.itemCompletedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyv>(ref this.itemCompletedHandler, (wbbpyv)System.Delegate.Combine((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
            remove
            {
                wbbpyv b;
                wbbpyv a = this.itemCompletedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyv>(ref this.itemCompletedHandler, (wbbpyv)System.Delegate.Remove((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
        }

        /// <summary>
        /// Subscribers of Finished; it shares the wbbpyu delegate type with Started.
        /// </summary>
        private wbbpyu finishedHandler;

        public event wbbpyu Finished
        {
            add
            {
                wbbpyu b;
                wbbpyu a = this.finishedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyu>(ref this.finishedHandler, (wbbpyu)System.Delegate.Combine((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
            remove
            {
                wbbpyu b;
                wbbpyu a = this.finishedHandler;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange<wbbpyu>(ref this.finishedHandler, (wbbpyu)System.Delegate.Remove((System.Delegate)b, (System.Delegate)value), a);
                } while (a != b);
            }
        }

        /// <summary>
        /// Calls every Started handler in subscription order with the given sender and args, and
        /// does nothing if none are subscribed.
        /// </summary>
        public void OnStarted(object sender, wbbpyy args)
        {
            if (startedHandler != null)
                startedHandler(sender, args);
        }

        /// <summary>
        /// Passes a wbbpza argument to ProgressChanged handlers; with no subscribers the call has
        /// no effect.
        /// </summary>
        public void OnProgressChanged(object sender, wbbpza args)
        {
            if (progressChangedHandler != null)
                progressChangedHandler(sender, args);
        }

        /// <summary>
        /// Uses the same argument type as OnProgressChanged but reaches only ItemCompleted
        /// subscribers.
        /// </summary>
        public void OnItemCompleted(object sender, wbbpza args)
        {
            if (itemCompletedHandler != null)
                itemCompletedHandler(sender, args);
        }

        /// <summary>
        /// Mirrors OnStarted for the Finished subscribers.
        /// </summary>
        public void OnFinished(object sender, wbbpyy args)
        {
            if (finishedHandler != null)
                finishedHandler(sender, args);
        }


    }

    /// <summary>
    /// Copies the stream's contents into memory once, then serves reads relative to a movable
    /// Position without touching the stream again.
    /// </summary>
    internal sealed class ByteBufferReader
    {

        internal ByteBufferReader(Stream stream)
        {
            this.stream = stream;
            // Moves the stream to a fixed position before reading, so BaseStream is left at
            // wherever the read loop stops.
            this.stream.Position = (long)wbbqdx.ivdtqr(3);
            #region Input validation
            // Guards against streams longer than a fixed limit before the buffer is allocated.
            if (this.stream.Length > wbbqdx.ivdtqr(245))
                throw new ArgumentException("NetStream too short!", wbbqea.ivdtrb("", 61104));
            #endregion
            length = (int)this.stream.Length;
            // The buffer is sized to the stream's full Length, whatever position reading starts
            // from.
            this.buffer = new byte[length];
            int read = wbbqdx.ivdtqr(3), num;
            // Stream.Read may return fewer bytes than asked, so the loop keeps requesting the
            // remaining count at the current fill offset. It stops when the buffer is full or a
            // read returns no more than the threshold.
            while (read < length && (num = this.stream.Read(this.buffer, read, length - read)) > wbbqdx.ivdtqr(3))
                read += num;
        }

        /// <summary>
        /// Copies source to destination in fixed-size chunks, writing only the count each Read
        /// returned.
        /// </summary>
        private static void CopyStream(Stream source, Stream destination)
        {
            #region Copy stream
            var arr = new byte[wbbqdx.ivdtqr(52)];
            int num;
            while ((num = source.Read(arr, wbbqdx.ivdtqr(3), arr.Length)) > wbbqdx.ivdtqr(3))
                destination.Write(arr, wbbqdx.ivdtqr(3), num);
            #endregion
        }

        /// <summary>
        /// Base index added to every offset passed to GetByte, GetUInt16 and GetUInt32.
        /// </summary>
        private int position;
        // Buffer for already acquired raw bytes
        private readonly byte[] buffer;
        /// <summary>
        /// Length of the array 'this.buffer'
        /// </summary>
        private readonly int length;
        #region Stream reference
        private readonly Stream stream;
        #endregion

        /// <summary>
        /// Returns the <see cref="byte"/> at the given <paramref name="offset"/> index.
        /// </summary>
        /// <param name="offset">An Int32 value.</param>
        /// <returns>A <see cref="byte"/>.</returns>
        internal byte GetByte(int offset)
        {
            // Return '0' if index 'offset' is outside the available bytes
            if (position + offset >= length)
                return (byte)wbbqdx.ivdtqr(3);
            // Offsets are relative to Position, so the same offset reads a different byte after
            // Position changes.
            return buffer[position + offset];
        }

        /// <summary>
        /// Returns an <see cref="UInt32"/> value.
        /// </summary>
        /// <param name="offset">An Int32 value.</param>
        /// <param name="bigEndian">A <see cref="Boolean"/> value.</param>
        /// <returns>An <see cref="UInt32"/>.</returns>
        internal uint GetUInt32(int offset, bool bigEndian)
        {
            // Builds the value from two 16-bit halves at offset and offset plus a fixed step, and
            // bigEndian picks which half is scaled. The flag passed to each half comes from
            // comparing a wbbqdx.ivdtqr result with zero, not from bigEndian itself.
            if (!bigEndian)
                return (uint)(GetUInt16(offset, wbbqdx.ivdtqr(3) != 0) + GetUInt16(offset + wbbqdx.ivdtqr(9), wbbqdx.ivdtqr(3) != 0) * wbbqdx.ivdtqr(52));
            return (uint)(GetUInt16(offset, wbbqdx.ivdtqr(2) != 0) * wbbqdx.ivdtqr(52) + GetUInt16(offset + wbbqdx.ivdtqr(9), wbbqdx.ivdtqr(2) != 0));
        }

        /// <summary>
        /// Returns a <see cref="UInt16"/> value.
        /// </summary>
        /// <param name="offset">An Int32 value.</param>
        /// <param name="bigEndian">A <see cref="Boolean"/> value.</param>
        /// <returns>A <see cref="UInt16"/>.</returns>
        internal ushort GetUInt16(int offset, bool bigEndian)
        {
            // Say x is the byte at offset, y the next byte and k is wbbqdx.ivdtqr(17).
            // Little-endian gives x + y*k and big-endian gives x*k + y. Bytes past the buffer end
            // come back from GetByte's fallback instead of throwing.
            return (ushort)((!bigEndian) ? (GetByte(offset) + GetByte(offset + wbbqdx.ivdtqr(2)) * wbbqdx.ivdtqr(17)) : (GetByte(offset) * wbbqdx.ivdtqr(17) + GetByte(offset + wbbqdx.ivdtqr(2))));
        }
        /// <summary>
        /// Setter takes any value unchecked; reads past the end fall back through GetByte.
        /// </summary>
        internal int Position { get { return position; } set { position = value; } }

        /// <summary>
        /// Resets the read position.
        /// </summary>
        public void ResetPosition()
        {
            // Puts the base index back to its starting value so offsets count from the start
            // again.
            position = wbbqdx.ivdtqr(3);
        }
        /// <summary>
        /// Returns a <see cref="Byte[]"/>.
        /// </summary>
        public byte[] Buffer { get { return buffer; } }
        /// <summary>
        /// Length of the array 'this.buffer'
        /// </summary>
        public int Length { get { return length; } }
        /// <summary>
        /// Returns a <see cref="Stream"/>.
        /// </summary>
        public Stream BaseStream { get { return stream; } }
    }


    internal abstract partial class BarcodeElement
    {
        /// <summary>
        /// Stays null until Data is first read or CreateData runs.
        /// </summary>
        private ElementData data;
        private wbbpzc context;
        /// <summary>
        /// Created with the element, so Info is non-null unless its private setter assigns null.
        /// </summary>
        private ElementInfo info = new ElementInfo();
        internal readonly wbbpqk options;

        /// <summary>
        /// Instantiates a new instance of the <see cref="BarcodeElement"/> class.
        /// </summary>
        /// <param name="context">A <see cref="wbbpzc"/> object.</param>
        /// <param name="serializer">A <see cref="ElementSerializer"/> object.</param>
        /// <param name="options">A <see cref="wbbpqk"/> object.</param>
        protected BarcodeElement(wbbpzc context, ElementSerializer serializer, wbbpqk options)
        {
            // Keeps the context in a private field for the element.
            this.context = context;
            // Links the serializer back to this element before storing it. A null serializer
            // throws here, before options or serializer are assigned.
            serializer.Owner = this;
            this.options = options;
            this.serializer = serializer;
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> value.
        /// </summary>
        public bool HasData { get { return data != null; } }
        /// <summary>
        /// Returns a <see cref="ElementData"/> object.
        /// </summary>
        public ElementData Data
        {
            get
            {
                // Lazy creation: CreateData runs only when no data exists yet, and HasData lets
                // callers check without triggering it.
                if (!HasData)
                    this.data = CreateData();
                return data;
            }
            private set { data = value; }
        }
        public ElementInfo Info
        {
            get { return info; }
            private set { info = value; }
        }
        /// <summary>
        /// Assigned in the constructor, after its Owner has been pointed at this element.
        /// </summary>
        internal ElementSerializer serializer;

    }

    /// <summary>
    /// A mutable record of layout values; fields left unset stay zero and Unit stays Undefined.
    /// </summary>
    internal sealed class ElementInfo
    {
        internal enum MeasureUnit
        {
            /// <summary>
            /// Zero value, so it is what Unit holds in a new ElementInfo.
            /// </summary>
            Undefined = 0,
            Pixel = 1,
            Point = 2,
            Inch = 3,
            Millimeter = 4,
            Centimeter = 5,
            Document = 6,
            Display = 7,
            Twip = 8
        }

        /// <summary>
        /// Pixel-style sizes kept unsigned, unlike the decimal positions and scale.
        /// </summary>
        internal uint Width, Height;
        internal decimal HorizontalResolution, VerticalResolution, Scale;
        internal ElementInfo.MeasureUnit Unit;
        internal decimal Left, Top, Margin;
        /// <summary>
        /// Raw bit flags whose meanings are not spelled out here.
        /// </summary>
        internal uint Flags;
    }

    internal abstract class ElementSerializer
    {
        private BarcodeElement owner;

        /// <summary>
        /// An internal constructor means only code in this assembly can derive serializers.
        /// </summary>
        internal ElementSerializer()
        {
            
        }

        /// <summary>
        /// Returns a <see cref="BarcodeElement"/> object.
        /// </summary>
        public BarcodeElement Owner
        {
            get
            {
                return owner;
            }
            // Internal setter; the BarcodeElement constructor assigns it, tying each serializer to
            // the element that received it.
            internal set
            {
                owner = value;
            }
        }
    }

    /// <summary>
    /// Repesents an abstraction of <see cref="BarcodeElement"/> internal data.
    /// </summary>
    internal abstract class ElementData
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="ElementData"/> class.
        /// </summary>
        protected ElementData()
        {
        }
    }
}
