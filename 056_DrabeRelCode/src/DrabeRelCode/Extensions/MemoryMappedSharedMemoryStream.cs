/*
 * Exposes a MemoryMappedFile as a Stream that keeps its own position and copies bytes or
 * marshalled structs in and out. Byte Read and Write start at the tracked position and advance it.
 * Read<T> and Write<T> take an explicit position and leave it unchanged. Seek measures Begin from
 * the position the file had at construction, not from zero. After Dispose, members that call Open
 * throw ObjectDisposedException, and SetLength swaps in a new wrapped file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace DrabeRelCode.Extensions
{
    internal sealed class MemoryMappedSharedMemoryStream : Stream
    {
        private MemoryMappedFile? _file;

        private long _position;
        /// <summary>
        /// Holds the file position captured at construction and serves as the lower bound for Seek.
        /// </summary>
        private long _capacity;
        private bool _isOpen;

        private bool _canWrite;
        private bool _canRead;

        public override long Position
        {
            get
            {
                return _position;
            }
            set
            {
                if (!_isOpen)
                {
                    Open();
                }

                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                // The value is assigned to the file and then read back, so _position matches
                // whatever the file reports.
                _file!.Position = value;
                _position = _file!.Position;
            }
        }

        public override long Length
        {
            get
            {
                if (!_isOpen)
                {
                    Open();
                }

                return _file!.Length;
            }
        }

        public override bool CanRead
        {
            get
            {
                return _isOpen && _canRead;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return _isOpen && _canWrite;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return _isOpen;
            }
        }

        public MemoryMappedSharedMemoryStream(MemoryMappedFile file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            Initialize(file);
        }

        /// <summary>
        /// 初始化内部状态
        /// </summary>
        /// <param name="file">内存映射文件</param>
        private void Initialize(MemoryMappedFile file)
        {
            _file = file;
            _position = _file.Position;
            // Read and write support come from the file's Access flags, and CanRead and CanWrite
            // also require the stream to be open.
            _canWrite = (_file.Access & FileAccess.Write) != 0;
            _isOpen = true;
            _canRead = (_file.Access & FileAccess.Read) != 0;
            _capacity = _position;
        }

        public override void Flush()
        {
            if (!_isOpen)
            {
                Open();
            }

            _file!.Flush();
        }

        /// <summary>
        /// 读取内存映射文件数据
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!_isOpen)
            {
                Open();
            }

            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            // Rejects ranges that run past the buffer; for example, a 10-byte buffer with offset 4
            // and count 7 leaves 6, which is less than 7, so it throws.
            if (count < 0 || (buffer.Length - offset) < count)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int bytesRead = _file!.Read(_position, buffer, offset, count);
            // The position advances by the count the file reports, not by the requested count.
            _position += bytesRead;
            return bytesRead;
        }

        /// <summary>
        /// 将缓冲区写入物理存储器
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!_isOpen)
            {
                Open();
            }

            if (!_canWrite)
            {
                throw new ArgumentException("Cannot write to a MemoryMappedSharedMemoryStream opened in read-only mode.");
            }

            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            if (count < 0 || (buffer.Length - offset) < count)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            _file!.Write(_position, buffer, offset, count);
            // Unlike Read, this advances by the full requested count.
            _position += count;
        }

        /// <summary>
        /// 读取结构体
        /// </summary>
        public int Read<T>(long position, out T structure) where T : struct
        {
            if (!_isOpen)
            {
                Open();
            }

            if (position < 0)
            {
                throw new ArgumentOutOfRangeException("position");
            }

            var size = Marshal.SizeOf(typeof(T));

            // The struct must fit entirely before Length; for example, Length 64, position 50 and
            // a 16-byte T leave 14 bytes, so it throws.
            if ((_file!.Length - position) < size)
            {
                throw new ArgumentOutOfRangeException("position");
            }

            // The bytes pass through a temporary unmanaged buffer of exactly size bytes, which is
            // freed in finally even if the read or the conversion fails.
            IntPtr memPtr = Marshal.AllocHGlobal(size);
            try
            {
                _file!.Read(position, memPtr, size);
                structure = (T)Marshal.PtrToStructure(memPtr, typeof(T))!;
            }
            finally
            {
                Marshal.FreeHGlobal(memPtr);
            }

            // Returns the marshalled size of T, not a count reported by the file.
            return size;
        }

        /// <summary>
        /// 写入结构体
        /// </summary>
        public void Write<T>(long position, ref T structure) where T : struct
        {
            if (!_isOpen)
            {
                Open();
            }

            if (!_canWrite)
            {
                throw new ArgumentException("Cannot write to a MemoryMappedSharedMemoryStream opened in read-only mode.");
            }

            if (position < 0)
            {
                throw new ArgumentOutOfRangeException("position");
            }

            var size = Marshal.SizeOf(typeof(T));

            if ((_file!.Length - position) < size)
            {
                throw new ArgumentOutOfRangeException("position");
            }

            IntPtr memPtr = Marshal.AllocHGlobal(size);
            try
            {
                // The struct is marshalled into the unmanaged buffer, and that buffer is then
                // copied to the file at position.
                Marshal.StructureToPtr(structure, memPtr, true);
                _file!.Write(position, memPtr, size);
            }
            finally
            {
                Marshal.FreeHGlobal(memPtr);
            }
        }

        /// <summary>
        /// 设置内存映射文件的属性偏移量
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            if (!_isOpen)
            {
                Open();
            }

            long newPosition;
            switch (origin)
            {
                case SeekOrigin.Begin:
                    if (offset < 0)
                    {
                        MemoryMappedSharedMemoryStream.ThrowIOSeekBeforeBegin();
                    }

                    // Begin offsets are added to _capacity; for example, with _capacity 16,
                    // Seek(4, Begin) moves to 20.
                    newPosition = _capacity + offset;
                    break;
                case SeekOrigin.Current:
                    // Current rejects any target below _capacity, not below zero.
                    if (offset + _position < _capacity)
                    {
                        MemoryMappedSharedMemoryStream.ThrowIOSeekBeforeBegin();
                    }

                    newPosition = _position + offset;
                    break;
                case SeekOrigin.End:
                    // End is measured from the file's Length, and a target below _capacity is
                    // rejected.
                    if (_file!.Length + offset < _capacity)
                    {
                        MemoryMappedSharedMemoryStream.ThrowIOSeekBeforeBegin();
                    }

                    newPosition = _file!.Length + offset;
                    break;
                default:
                    throw new ArgumentException("Invalid seek origin.");
            }

            // Both the file position and the tracked position are set, keeping them in step for
            // later byte reads and writes.
            _file!.Position = newPosition;
            _position = newPosition;

            return newPosition;
        }

        /// <summary>
        /// 设置流的长度
        /// </summary>
        public override void SetLength(long value)
        {
            if (!_isOpen)
            {
                Open();
            }

            // The original LeaveOpen is saved, and the file is disposed with LeaveOpen forced to
            // true. The FileStream it exposed is then resized and wrapped in a new
            // MemoryMappedFile that gets the saved value back.
            bool leaveOpen = _file!.LeaveOpen;
            FileStream baseStream = _file!.BaseStream;
            _file!.LeaveOpen = true;
            _file!.Dispose();
            baseStream.SetLength(value);
            _file = new MemoryMappedFile(baseStream, leaveOpen);
        }

        /// <summary>
        /// 是否释放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // _isOpen is cleared before anything else, so later calls through Open throw even
                // when disposing is false and the file is kept.
                _isOpen = default;
                if (disposing)
                {
                    if (_file != null)
                    {
                        _file.Dispose();
                    }
                    _file = null;
                }
            }
            finally
            {
                // The base Dispose runs in finally, so it still runs if disposing the file throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Open never reopens anything. Called while _isOpen is false, it only throws
        /// ObjectDisposedException.
        /// </summary>
        private void Open()
        {
            if (!_isOpen)
            {
                throw new ObjectDisposedException("Object is closed.");
            }
        }

        private static void ThrowIOSeekBeforeBegin()
        {
            throw new IOException("transaction log enter before start.");
        }
    }
}
