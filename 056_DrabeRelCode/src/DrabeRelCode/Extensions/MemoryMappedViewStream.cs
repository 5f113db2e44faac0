using System;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     A stream that operates on a memory-mapped view accessor.
    /// </summary>
    /// <see cref="System.IO.Stream" />
    internal sealed class MemoryMappedViewStream : System.IO.Stream
    {
        private wcrimc viewAccessor;
        private long position;
        private long startPosition;
        private bool isOpen;
        private bool canRead;
        private bool canWrite;

        /// <summary>
        ///     Gets/sets the current position of the virtual stream pointer.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">The requested pointer position is less than zero.</exception>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override long Position
        {
            get
            {
                return this.position;
            }

            set
            {
                ThrowIfDisposed();

                if (value < 0)
                    throw new System.ArgumentOutOfRangeException(nameof(value));

                this.viewAccessor.omhhwo = value;
                this.position = this.viewAccessor.omhhwo;
            }
        }

        /// <summary>
        ///     Gets the stream's length.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override long Length
        {
            get
            {
                ThrowIfDisposed();

                return this.viewAccessor.omhhwp;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the stream supports reading.
        /// </summary>
        public override bool CanRead
        {
            get { return this.isOpen && this.canRead; }
        }

        /// <summary>
        ///     Gets a value indicating whether the stream supports writing.
        /// </summary>
        public override bool CanWrite
        {
            get { return this.isOpen && this.canWrite; }
        }

        /// <summary>
        ///     Gets a value indicating whether the stream supports seeking.
        /// </summary>
        public override bool CanSeek
        {
            get { return this.isOpen; }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MemoryMappedViewStream" /> class.
        /// </summary>
        /// <param name="accessor">The underlying <see cref="wcrimc" /> .</param>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="accessor" /> is <b>null</b>.
        /// </exception>
        public MemoryMappedViewStream(wcrimc accessor)
        {
            if (accessor == null)
                throw new System.ArgumentNullException(nameof(accessor));

            Initialize(accessor);
        }

        private void Initialize(wcrimc accessor)
        {
            this.viewAccessor = accessor;

            // Set accessor variables
            this.canRead = accessor.omhhwm.HasFlag(System.IO.FileAccess.Read);
            this.canWrite = accessor.omhhwm.HasFlag(System.IO.FileAccess.Write);

            // Set initial stream variables
            this.isOpen = true;
            this.position = this.viewAccessor.omhhwo;
            this.startPosition = this.position;
        }

        /// <summary>
        ///     Flushes this stream and the underlying memory-mapped file, and moves any buffered data to the appropriate location
        ///     in the underlying file.
        /// </summary>
        /// <exception cref="System.IO.IOException">An I/O error occurs.</exception>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override void Flush()
        {
            ThrowIfDisposed();

            this.viewAccessor.xckofl();
        }

        /// <summary>
        ///     Reads a sequence of bytes from the current position of the stream.
        /// </summary>
        /// <param name="buffer">
        ///     An array of bytes.
        ///     When this method returns, the <paramref name="buffer" /> contains the specified byte array with
        ///     the values between <paramref name="offset" /> and (<paramref name="offset" /> + <paramref name="count" />- 1)
        ///     replaced by the bytes read from the current source.
        /// </param>
        /// <param name="offset">
        ///     The zero-based offset in <paramref name="buffer" /> at which to begin storing the data read from
        ///     the current stream.
        /// </param>
        /// <param name="count">The maximum number of bytes to read from the current stream.</param>
        /// <returns>
        ///     The total number of bytes read into the buffer.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="buffer" /> is <b>null</b>.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     <paramref name="offset" /> or <paramref name="count" />
        ///     is less than zero, or the length of the buffer array minus the <paramref name="offset" />
        ///     is less than <paramref name="count" />.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override int Read(byte[] buffer, int offset, int count)
        {
            ThrowIfDisposed();

            if (buffer == null)
                throw new System.ArgumentNullException(nameof(buffer));
            if (offset < 0)
                throw new System.ArgumentOutOfRangeException(nameof(offset));
            if (count < 0 || buffer.Length - offset < count)
                throw new System.ArgumentOutOfRangeException(nameof(count));

            var bytesRead = this.viewAccessor.xckofj(this.position, buffer, offset, count);
            this.position += bytesRead;

            return bytesRead;
        }

        /// <summary>
        ///     Writes a sequence of bytes to the current position of the stream.
        /// </summary>
        /// <param name="buffer">
        ///     An array of bytes.
        ///     This method copies count bytes from <paramref name="buffer" /> to the current stream.
        /// </param>
        /// <param name="offset">The zero-based byte offset in <paramref name="buffer" /> at which to begin copying bytes.</param>
        /// <param name="count">The number of bytes to write.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="buffer" /> is <b>null</b>.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     <paramref name="offset" /> or <paramref name="count" />
        ///     is less than zero, or the length of the buffer array minus the <paramref name="offset" />
        ///     is less than <paramref name="count" />.
        /// </exception>
        /// <exception cref="System.ArgumentException">The current <see cref="MemoryMappedViewStream" /> can't write.</exception>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override void Write(byte[] buffer, int offset, int count)
        {
            ThrowIfDisposed();

            if (!this.canWrite)
                throw new System.ArgumentException(@"Stream must be opened with FileAccess.Write or FileAccess.ReadWrite.");
            if (buffer == null)
                throw new System.ArgumentNullException(nameof(buffer));
            if (offset < 0)
                throw new System.ArgumentOutOfRangeException(nameof(offset));
            if (count < 0 || buffer.Length - offset < count)
                throw new System.ArgumentOutOfRangeException(nameof(count));

            this.viewAccessor.xckofh(this.position, buffer, offset, count);
            this.position += count;
        }

        #region Read / Write More

        /// <summary>
        ///     Reads a structure from the buffer at the current position<see cref="MemoryMappedViewStream.Position" />. Do not
        ///     use parameters without attributes.
        /// </summary>
        /// <typeparam name="T">The structure that is to be read.</typeparam>
        /// <param name="structPosition">The position used to check that the structure fits into the stream.</param>
        /// <param name="result">The result, which was read out of the memory buffer.</param>
        /// <returns>Bytes read out of the stream.</returns>
        public int ReadStructure<T>(long structPosition, out T result) where T : struct
        {
            ThrowIfDisposed();

            if (structPosition < 0)
                throw new System.ArgumentOutOfRangeException(nameof(structPosition));

            var strSize = Marshal.SizeOf(typeof(T));
            if (this.viewAccessor.omhhwp - structPosition < strSize)
                throw new System.ArgumentOutOfRangeException(nameof(strSize));

            var ptr = Marshal.AllocHGlobal(strSize);

            try
            {
                this.viewAccessor.xckofk(this.position, ptr, strSize);

                result = (T)Marshal.PtrToStructure(ptr, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return strSize;
        }

        /// <summary>
        ///     Writes a structure into the buffer at the current position<see cref="MemoryMappedViewStream.Position" />. Do not
        ///     use parameters without attributes.
        /// </summary>
        /// <typeparam name="T">The structure that is to be written.</typeparam>
        /// <param name="structPosition">The position used to check that the structure fits into the stream.</param>
        /// <param name="value">The struct, which should be written into the memory buffer.</param>
        /// <exception cref="System.ArgumentException">The stream is read only.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     The provided position is less than 0, or the struct doesn't
        ///     fit into the stream.
        /// </exception>
        public void WriteStructure<T>(long structPosition, ref T value) where T : struct
        {
            ThrowIfDisposed();

            if (!this.canWrite)
                throw new System.ArgumentException(@"Stream must be opened with FileAccess.Write or FileAccess.ReadWrite.");
            if (structPosition < 0)
                throw new System.ArgumentOutOfRangeException(nameof(structPosition));

            var strSize = Marshal.SizeOf(typeof(T));
            if (this.viewAccessor.omhhwp - structPosition < strSize)
                throw new System.ArgumentOutOfRangeException(nameof(strSize));

            var ptr = Marshal.AllocHGlobal(strSize);

            try
            {
                Marshal.StructureToPtr(value, ptr, true);
                this.viewAccessor.xckofi(this.position, ptr, strSize);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        #endregion

        /// <summary>
        ///     Sets the current position within the stream.
        /// </summary>
        /// <param name="offset">The new position within the <see cref="MemoryMappedViewStream" />.</param>
        /// <param name="origin">One of the enumeration values that indicates where to obtain the new position.</param>
        /// <returns>The new <see cref="Position" /> within the current <see cref="MemoryMappedViewStream" />.</returns>
        /// <exception cref="System.ArgumentException">
        ///     <paramref name="origin" /> is invalid.
        /// </exception>
        /// <exception cref="System.IO.IOException">
        ///     The new position is before the beginning of the stream.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            ThrowIfDisposed();

            long position;
            switch (origin)
            {
                case System.IO.SeekOrigin.Begin:
                    if (offset < 0)
                        ThrowInvalidSeek();

                    position = this.startPosition + offset;

                    break;

                case System.IO.SeekOrigin.Current:
                    if (this.position + offset < this.startPosition)
                        ThrowInvalidSeek();

                    position = this.position + offset;

                    break;

                case System.IO.SeekOrigin.End:
                    if (this.viewAccessor.omhhwp + offset < this.startPosition)
                        ThrowInvalidSeek();

                    position = this.viewAccessor.omhhwp + offset;

                    break;

                default:
                    throw new System.ArgumentException(@"Invalid origin.");
            }

            this.viewAccessor.omhhwo = position;
            this.position = position;

            return position;
        }

        /// <summary>
        ///     Sets the length of the current view stream of the file backed memory-mapped file.
        /// </summary>
        /// <param name="value">The new length of this <see cref="MemoryMappedViewStream" />.</param>
        /// <exception cref="System.ObjectDisposedException">The stream has been disposed.</exception>
        public override void SetLength(long value)
        {
            ThrowIfDisposed();

            var keepOpen = this.viewAccessor.omhhwn;
            var fileStream = this.viewAccessor.omhhwl;
            this.viewAccessor.omhhwn = true;
            this.viewAccessor.Dispose();

            fileStream.SetLength(value);

            // Reinitialize our context.
            this.viewAccessor = new wcrimc(fileStream, keepOpen);
        }

        /// <summary>
        ///     Releases the files resources
        /// </summary>
        /// <param name="disposing">Indicates if managed resources should be released</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.isOpen = false;

                if (disposing && this.viewAccessor != null)
                {
                    this.viewAccessor.Dispose();
                    this.viewAccessor = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void ThrowIfDisposed()
        {
            if (!this.isOpen)
                throw new System.ObjectDisposedException(nameof(System.IO.Stream));
        }

        private static void ThrowInvalidSeek()
        {
            throw new System.IO.IOException(@"Cant manipulate the stream to lie about its length.");
        }
    }
}
