/*
 * Exposes a kysybs region as a System.IO.Stream. Read and Write pass the local cursor to the
 * region's hyihgz and hyihgx calls and then advance it. ReadStructure and WriteStructure move one
 * struct through a temporary unmanaged buffer. The constructor takes the region's gnskdb value as
 * both position and start, and Seek measures its Begin origin and its lower limit from that start.
 * Readability and writability come from bit tests on gnskcz made once at construction, and most
 * members call EnsureOpen first, so they throw ObjectDisposedException after Dispose.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Stream over a shared memory region.
    /// </summary>
    internal sealed class SharedMemoryStream : System.IO.Stream
    {
        /// <summary>
        /// Underlying region. SetLength replaces it, and Dispose(true) sets it to null.
        /// </summary>
        private kysybs memory;

        /// <summary>
        /// Cursor used by Read, Write and the structure methods. Read and Write advance it; Seek
        /// and the Position setter assign it together with memory.gnskdb.
        /// </summary>
        private long position;

        /// <summary>
        /// The region's gnskdb value at construction. Seek uses it as the base for Begin and as the
        /// lowest allowed target.
        /// </summary>
        private long start;

        /// <summary>
        /// Cleared by Dispose and tested by EnsureOpen and by CanRead, CanWrite and CanSeek.
        /// </summary>
        private bool isOpen;

        /// <summary>
        /// Fixed at construction; SetLength does not recompute this or canWrite.
        /// </summary>
        private bool canRead;

        private bool canWrite;

        public override long Position
        {
            get
            {
                return position;
            }
            set
            {
                EnsureOpen();
                if (value < kytdkl.bpqynq(3))
                {
                    throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 63118), kytdkl.bpqynq(1557)));
                }
                // The value is written to the region and read back, so position holds whatever
                // gnskdb reports after the assignment.
                memory.gnskdb = value; position = memory.gnskdb;
            }
        }

        public override long Length
        {
            get
            {
                // Read from the region on every call, so it reflects any resize done by SetLength.
                EnsureOpen(); return memory.gnskdc;
            }
        }

        public override bool CanRead => isOpen && canRead;

        public override bool CanWrite => isOpen && canWrite;

        public override bool CanSeek => isOpen;

        public SharedMemoryStream(kysybs source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59833), kytdkl.bpqynq(1558)));
            }
            Initialize(source);
        }

        private void Initialize(kysybs source)
        {
            memory = source;
            {
                // canRead and canWrite test separate bits of gnskcz, so a region may be readable,
                // writable, both or neither.
                position = memory.gnskdb; start = position; isOpen = true; canRead = (source.gnskcz & kytdkl.bpqynq(10)) != 0; canWrite = (source.gnskcz & kytdkl.bpqynq(9)) != 0;
            }
        }

        public override void Flush()
        {
            EnsureOpen(); memory.hyihhb();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            EnsureOpen();
            if (buffer == null)
            {
                throw new System.ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 60390), kytdkl.bpqynq(1406)));
            }
            if (offset < kytdkl.bpqynq(3))
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 61768), kytdkl.bpqynq(1559)));
            }
            // Written as buffer.Length - offset < count so that offset + count cannot overflow
            // int; with Length 10 and offset 4, count may be at most 6.
            if (count < kytdkl.bpqynq(3) || buffer.Length - offset < count)
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58677), kytdkl.bpqynq(1560)));
            }
            // The region's return value, not count, advances position, so a short read moves the
            // cursor only by the bytes copied.
            int bytesRead = memory.hyihgz(position, buffer, offset, count);
            position += bytesRead;
            return bytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            EnsureOpen();
            // The writable flag is checked before the arguments, so a non-writable stream throws
            // ArgumentException even for bad arguments.
            if (!canWrite)
            {
                throw new System.ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 58531), kytdkl.bpqynq(1561)));
            }
            if (buffer == null)
            {
                throw new System.ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 57694), kytdkl.bpqynq(1562)));
            }
            if (offset < kytdkl.bpqynq(3))
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58543), kytdkl.bpqynq(531)));
            }
            if (count < kytdkl.bpqynq(3) || buffer.Length - offset < count)
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 62719), kytdkl.bpqynq(1563)));
            }
            memory.hyihgx(position, buffer, offset, count);
            // Unlike Read, the cursor moves by the full count.
            position += count;
        }

        public int ReadStructure<T>(long offset, out T value) where T : struct
        {
            EnsureOpen();
            if (offset < kytdkl.bpqynq(3))
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 60882), kytdkl.bpqynq(1564)));
            }
            // Bounds are checked with offset and the region length, for example a 16-byte struct
            // at offset 100 needs gnskdc of at least 116. The copy itself starts at position, and
            // position is not advanced.
            int structureSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
            if (memory.gnskdc - offset < structureSize)
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 62010), kytdkl.bpqynq(1565)));
            }
            // The finally block frees this scratch buffer even if the copy or the conversion
            // throws.
            System.IntPtr pointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(structureSize);
            try
            {
                memory.hyihha(position, pointer, structureSize);
                value = (T)System.Runtime.InteropServices.Marshal.PtrToStructure(pointer, typeof(T));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
            }
            return structureSize;
        }

        public void WriteStructure<T>(long offset, ref T value) where T : struct
        {
            EnsureOpen();
            if (!canWrite)
            {
                throw new System.ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 59455), kytdkl.bpqynq(1566)));
            }
            if (offset < kytdkl.bpqynq(3))
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 59575), kytdkl.bpqynq(1567)));
            }
            // Uses the same bounds rule as ReadStructure: the check uses offset, the bytes go to
            // position, and the cursor stays where it is.
            int structureSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
            if (memory.gnskdc - offset < structureSize)
            {
                throw new System.ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 61489), kytdkl.bpqynq(439)));
            }
            System.IntPtr pointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(structureSize);
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(value, pointer, true);
                memory.hyihgy(position, pointer, structureSize);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
            }
        }

        public override long Seek(long offset, System.IO.SeekOrigin seekOrigin)
        {
            EnsureOpen();
            long target;
            // Each origin throws IOException for a target below start. With start 8 and position
            // 20, a Current seek of -15 gives 5 and throws, while -12 lands on 8.
            switch (seekOrigin)
            {
                case System.IO.SeekOrigin.Begin:
                    if (offset < kytdkl.bpqynq(3))
                    {
                        ThrowSeekBeforeBegin();
                    }
                    // Begin offsets are relative to start, so with start 8 an offset of 4 targets
                    // 12.
                    target = start + offset;
                    break;
                case System.IO.SeekOrigin.Current:
                    if (offset + position < start)
                    {
                        ThrowSeekBeforeBegin();
                    }
                    target = position + offset;
                    break;
                case System.IO.SeekOrigin.End:
                    if (memory.gnskdc + offset < start)
                    {
                        ThrowSeekBeforeBegin();
                    }
                    // End is measured from the region's gnskdc, not from start.
                    target = memory.gnskdc + offset;
                    break;
                default:
                    throw new System.ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 60247), kytdkl.bpqynq(1568)));
            }
            // The region and the local cursor are updated together, as in the Position setter.
            memory.gnskdb = target;
            position = target;
            return target;
        }

        public override void SetLength(long value)
        {
            EnsureOpen();
            {
                // Saves gnskda and the gnskcy file and sets gnskda to true before disposing the
                // old region. It then resizes the file and builds a new kysybs over it with the
                // saved gnskda value; position, start and the access flags are kept.
                bool leaveOpen = memory.gnskda; System.IO.FileStream file = memory.gnskcy; memory.gnskda = true; memory.Dispose(); file.SetLength(value); memory = new kysybs(file, leaveOpen);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // isOpen is cleared even when disposing is false. The region is disposed only on
                // an explicit Dispose, and base.Dispose runs even if that throws.
                isOpen = false; if (disposing && memory != null)
                {
                    memory.Dispose(); memory = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void EnsureOpen()
        {
            if (!isOpen)
            {
                throw new System.ObjectDisposedException(kysykl.gknwmm(kytdko.bpqyoa("", 58363), kytdkl.bpqynq(1569)));
            }
        }

        private static void ThrowSeekBeforeBegin()
        {
            // All three Seek origins share this exception for a target before start.
            throw new System.IO.IOException(kysykl.gknwmm(kytdko.bpqyoa("", 61650), kytdkl.bpqynq(1570)));
        }
    }
}
