/*
 * Gives windowed read and write access to a memory-mapped region, either backed by a FileStream or
 * created under a name with a given size. Construction records the total length and access flags,
 * creates or opens the mapping, reads the allocation granularity, and maps a first window one
 * granularity unit long. Each Read or Write passes its position through EnsureMapped, which maps a
 * new granularity-aligned window when the requested range falls outside the current one, and may
 * shorten the count at the end of the mapping. Dispose or the finalizer unmaps the window and
 * closes the mapping; only Dispose closes the stream, and only when LeaveOpen is false.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace DrabeRelCode.Extensions
{
    internal sealed class MappedFileView : IDisposable
    {
        private const int FileMapWrite = 2;
        private const int FileMapRead = 4;
        private const int PageReadOnly = 2;
        private const int PageReadWrite = 4;
        private const int ErrorFileNotFound = 2;

        /// <summary>
        /// Start of the current window, always a multiple of allocationGranularity; EnsureMapped
        /// serves any range inside viewOffset..viewOffset+viewSize without remapping.
        /// </summary>
        private long viewOffset;
        private long position;
        /// <summary>
        /// Bytes in the current window; zero while nothing is mapped.
        /// </summary>
        private int viewSize;
        /// <summary>
        /// Total mapping size fixed at creation; bounds MapView offsets and caps every window.
        /// </summary>
        private long length;
        /// <summary>
        /// Used as a bit mask by AlignDown and AlignUp, so it must be a power of two.
        /// </summary>
        private int allocationGranularity;
        private IntPtr viewPointer;
        private FileStream fileStream;
        private string mapName;
        private IntPtr mappingHandle;
        private int access;
        private bool leaveOpen;

        public FileStream Stream
        {
            get
            {
                return fileStream;
            }
        }

        public int Access
        {
            get
            {
                return access;
            }
        }

        public bool LeaveOpen
        {
            get
            {
                return leaveOpen;
            }
            set
            {
                leaveOpen = value;
            }
        }

        public long Position
        {
            get
            {
                return position;
            }
            set
            {
                // Valid positions run from 0 to length-1. Setting one maps a window starting there
                // with the current viewSize; Read and Write take their own positions and never
                // read this field.
                if (value < 0 || value >= length)
                    throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 61041), upnrho.qvqupb(1546)));
                if (position == value)
                    return;
                MapView(value, viewSize);
                position = value;
            }
        }

        public long Length
        {
            get
            {
                return length;
            }
        }

        public static MappedFileView Create(string name, long size)
        {
            return new MappedFileView(name, FileMapWrite, size);
        }

        public MappedFileView(string name, int mapAccess, long size)
        {
            if (name == null)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59465), upnrho.qvqupb(467)));
            // The -1 handle is not owned by the SafeFileHandle, and fileStream stays null here, so
            // Dispose has no stream to close.
            CreateMapping(new SafeFileHandle(new IntPtr(-1), false), mapAccess, name, size);
            ReadAllocationGranularity();
            MapView(0L, allocationGranularity);
        }

        public MappedFileView(FileStream stream, bool leaveOpen)
            : this(stream, (string)null, leaveOpen)
        {
        }

        public MappedFileView(FileStream stream, string name, bool leaveOpen)
        {
            if (stream == null)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58761), upnrho.qvqupb(756)));
            // An empty stream is refused because a zero length would make every later Position
            // value fail the range check.
            if (stream.Length == 0L)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58761), upnrho.qvqupb(756)), upnmti.vjwmtr(upnrhr.qvqupl("", 63700), upnrho.qvqupb(1547)));
            int mapAccess = FileMapRead;
            if (stream.CanWrite)
                mapAccess |= FileMapWrite;
            this.fileStream = stream;
            this.leaveOpen = leaveOpen;
            CreateMapping(stream.SafeFileHandle, mapAccess, name, fileStream.Length);
            ReadAllocationGranularity();
            // The first window starts at the stream's current position, and position is kept equal
            // to it.
            MapView(stream.Position, allocationGranularity);
            position = stream.Position;
        }

        private void ReadAllocationGranularity()
        {
            upnmkl.xaegvr systemInfo = default(upnmkl.xaegvr);
            upnmkl.dyxdhw(ref systemInfo);
            allocationGranularity = systemInfo.kxdale;
        }

        ~MappedFileView()
        {
            Dispose(false);
        }

        public void Write(long position, byte[] buffer, int offset, int count)
        {
            // EnsureMapped may shorten count near the end of the mapping; this overload does not
            // report how many bytes were actually written, whereas Read returns the shortened
            // count.
            int viewPosition = EnsureMapped(position, ref count);
            CopyToView(viewPosition, buffer, offset, count);
        }

        public void Write(long position, IntPtr source, int count)
        {
            int viewPosition = EnsureMapped(position, ref count);
            upnmkl.dyxdid(new IntPtr(viewPointer.ToInt64() + viewPosition), source, (uint)count);
        }

        public int Read(long position, byte[] buffer, int offset, int count)
        {
            int viewPosition = EnsureMapped(position, ref count);
            return CopyFromView(viewPosition, buffer, offset, count);
        }

        public int Read(long position, IntPtr destination, int count)
        {
            int viewPosition = EnsureMapped(position, ref count);
            upnmkl.dyxdid(destination, new IntPtr(viewPointer.ToInt64() + viewPosition), (uint)count);
            return count;
        }

        public void Flush()
        {
            FlushView();
        }

        private void Dispose(bool disposing)
        {
            // The stream is touched only on an explicit Dispose, because a finalizer must not use
            // other managed objects.
            if (disposing && fileStream != null && !leaveOpen)
                fileStream.Close();
            CloseMapping();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void CopyToView(int viewPosition, byte[] buffer, int offset, int count)
        {
            Marshal.Copy(buffer, offset, new IntPtr(viewPointer.ToInt64() + viewPosition), count);
        }

        private int CopyFromView(int viewPosition, byte[] buffer, int offset, int count)
        {
            Marshal.Copy(new IntPtr(viewPointer.ToInt64() + viewPosition), buffer, offset, count);
            return count;
        }

        private void CreateMapping(SafeFileHandle fileHandle, int mapAccess, string name, long size)
        {
            access = mapAccess;
            mapName = name ?? string.Empty;
            length = size;
            // Write access in mapAccess selects read-write page protection; otherwise the mapping
            // is read-only.
            int protection = (mapAccess & FileMapWrite) == FileMapWrite ? PageReadWrite : PageReadOnly;
            // The 64-bit size is split into 32-bit halves, e.g. 0x1_0000_0010 gives sizeHigh 1 and
            // sizeLow 0x10.
            uint sizeHigh = (uint)(size >> 32);
            uint sizeLow = (uint)(size & 0xFFFFFFFFL);
            int delay = upnrho.qvqupb(15);
            int retries = upnrho.qvqupb(15);
            // Each attempt first tries to create the mapping and, on one specific error code,
            // tries to open it by name; file-not-found on the open leads to a sleep and another
            // round, and any other error throws at once.
            while (retries-- > 0)
            {
                mappingHandle = upnmkl.dyxdhx(fileHandle.DangerousGetHandle(), IntPtr.Zero, protection, sizeHigh, sizeLow, name);
                if (mappingHandle != IntPtr.Zero)
                    break;
                int error = Marshal.GetLastWin32Error();
                if (error != upnrho.qvqupb(29))
                    throw new IOException(upnmkl.dyxdig(error), upnmkl.dyxdif(error));
                mappingHandle = upnmkl.dyxdhy(mapAccess, false, name);
                if (mappingHandle != IntPtr.Zero)
                    break;
                error = Marshal.GetLastWin32Error();
                if (error != ErrorFileNotFound)
                    throw new IOException(upnmkl.dyxdig(error), upnmkl.dyxdif(error));
                Thread.Sleep(delay);
                // The wait doubles each round, so a starting delay d yields waits of d, 2d, 4d and
                // so on.
                delay *= 2;
            }
            // Reached only when every retry ended in file-not-found.
            if (mappingHandle == IntPtr.Zero)
                throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 60381), upnrho.qvqupb(1548)));
        }

        private int MapView(long offset, int size)
        {
            // An offset equal to length passes this check; the Position setter is the one that
            // rejects it.
            if (offset > length)
                throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 58346), upnrho.qvqupb(875)));
            if (size < 0)
                throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 59356), upnrho.qvqupb(1549)));
            if (mappingHandle == IntPtr.Zero)
                throw new InvalidOperationException();
            // The old window is released first, so at most one window is mapped at any time.
            UnmapView();
            // With granularity 65536 and offset 70000, alignedOffset is 65536 and delta is 4464,
            // so the window begins 4464 bytes before the requested byte.
            long alignedOffset = AlignDown(offset, allocationGranularity);
            int delta = (int)(offset - alignedOffset);
            long available = length - alignedOffset;
            int mappedSize = (int)AlignUp(size + delta, allocationGranularity);
            // Continuing the example with length 100000: available is 34464, smaller than the
            // rounded 65536, so mappedSize becomes 34464 and size becomes 30000, exactly the bytes
            // left after offset.
            if (mappedSize > available)
            {
                mappedSize = (int)available;
                size = mappedSize - delta;
            }
            uint offsetHigh = (uint)(alignedOffset >> 32);
            uint offsetLow = (uint)(alignedOffset & 0xFFFFFFFFL);
            viewPointer = upnmkl.dyxdia(mappingHandle, access, offsetHigh, offsetLow, new IntPtr(mappedSize));
            if (viewPointer == IntPtr.Zero)
            {
                int error = Marshal.GetLastWin32Error();
                throw new IOException(upnmkl.dyxdig(error), upnmkl.dyxdif(error));
            }
            viewOffset = alignedOffset;
            viewSize = mappedSize;
            // Returns the requested size, or the smaller amount left before the end of the
            // mapping.
            return size;
        }

        private void UnmapView()
        {
            if (viewPointer == IntPtr.Zero)
                return;
            if (!upnmkl.dyxdib(viewPointer))
            {
                int error = Marshal.GetLastWin32Error();
                throw new IOException(upnmkl.dyxdig(error), upnmkl.dyxdif(error));
            }
            // Resetting to zero makes EnsureMapped treat any non-empty range as outside the
            // window.
            viewPointer = IntPtr.Zero;
            viewOffset = 0L;
            viewSize = 0;
        }

        private void FlushView()
        {
            if (!upnmkl.dyxdhz(viewPointer, IntPtr.Zero))
            {
                int lastWin32Error = Marshal.GetLastWin32Error();
                throw new IOException(upnmkl.dyxdig(lastWin32Error), upnmkl.dyxdif(lastWin32Error));
            }
        }

        private void CloseMapping()
        {
            // The window has to be unmapped before the mapping handle is closed; either failure
            // throws, even when called from the finalizer.
            UnmapView();
            if (mappingHandle == IntPtr.Zero)
                return;
            if (!upnmkl.dyxdic(mappingHandle))
            {
                int error = Marshal.GetLastWin32Error();
                throw new IOException(upnmkl.dyxdig(error), upnmkl.dyxdif(error));
            }
            mappingHandle = IntPtr.Zero;
        }

        private int EnsureMapped(long position, ref int count)
        {
            // Example: with a window at 65536 of size 65536, a 100-byte request at 131000 ends
            // past 131072, so a new window is mapped starting near 131000.
            if (position < viewOffset || position + count > viewOffset + viewSize)
                count = MapView(position, count);
            // The return value is the byte offset inside the current window, which the copy
            // helpers add to viewPointer.
            return (int)(position - viewOffset);
        }

        private long AlignDown(long value, int alignment)
        {
            // Clears the low bits, e.g. AlignDown(70000, 65536) is 65536.
            return value & ~(long)(alignment - 1);
        }

        private long AlignUp(long value, int alignment)
        {
            // Rounds up to the next multiple, e.g. AlignUp(4564, 65536) is 65536 and
            // AlignUp(65536, 65536) stays 65536.
            return value + (long)alignment - 1L & ~(long)(alignment - 1);
        }
    }
}
