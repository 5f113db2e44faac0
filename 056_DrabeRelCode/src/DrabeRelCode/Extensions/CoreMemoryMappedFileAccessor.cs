/*
 * Gives byte-level read and write access to a native file mapping through a single movable view,
 * built either from a FileStream's handle or by name without a stream. Each constructor first
 * calls CreateMapping to obtain mappingHandle and record capacity and access, then reads the
 * allocation granularity, then maps a first view; MapView needs that order because it aligns with
 * the granularity and requires a non-zero handle. Read and Write go through EnsureMapped, which
 * remaps the view when the requested range falls outside it and may shorten the count at the end
 * of the mapping. Dispose unmaps the view before closing the handle.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;
namespace DrabeRelCode.Extensions
{
    internal sealed class CoreMemoryMappedFileAccessor : IDisposable
    {
        /// <summary>
        /// Start of the current view, always rounded down to the allocation granularity, so it can
        /// be lower than the position last requested.
        /// </summary>
        private long viewOffset;
        /// <summary>
        /// Length in bytes of the current view, rounded up to the granularity except where capped
        /// by the end of the mapping.
        /// </summary>
        private int viewSize;
        private long capacity;
        private int allocationGranularity;
        private IntPtr viewAddress;
        private FileStream fileStream;
        private string mapName;
        private IntPtr mappingHandle;
        /// <summary>
        /// Stored by CreateMapping and passed unchanged to every view-mapping call.
        /// </summary>
        private int access;
        private bool leaveOpen;
        public FileStream BaseStream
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

        /// <summary>
        /// Reading returns the aligned view start, not the value last set: with a granularity of
        /// 65536, setting 70000 reads back 65536.
        /// </summary>
        public long Position
        {
            get
            {
                return viewOffset;
            }
            set
            {
                // Moving to the current view start does nothing; any other in-range value remaps a
                // view of the current viewSize starting there.
                if (value >= 0L && value < capacity)
                {
                    if (viewOffset == value)
                        return;
                    MapView(value, viewSize);
                }
                else
                    throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 62813), wbbqdx.ivdtqr(1546)));
            }
        }

        public long Capacity
        {
            get
            {
                return capacity;
            }
        }

        /// <summary>
        /// Builds a mapping without a FileStream, so BaseStream stays null and Dispose closes no
        /// stream.
        /// </summary>
        public static CoreMemoryMappedFileAccessor Create(string name, long size)
        {
            return new CoreMemoryMappedFileAccessor(name, 2, size);
        }

        public CoreMemoryMappedFileAccessor(string name, int mapAccess, long size)
        {
            if (name == null)
                throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 62807), wbbqdx.ivdtqr(467)));
            // The handle wrapper is created with ownsHandle false, so disposing it never closes
            // that handle value.
            CreateMapping(new SafeFileHandle(new IntPtr(-1), false), mapAccess, name, size);
            ReadAllocationGranularity();
            MapView(0L, allocationGranularity);
        }

        public CoreMemoryMappedFileAccessor(FileStream stream, bool leaveStreamOpen)
          : this(stream, (string)null, leaveStreamOpen)
        {
        }

        public CoreMemoryMappedFileAccessor(FileStream stream, string name, bool leaveStreamOpen)
        {
            if (stream == null)
                throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 57594), wbbqdx.ivdtqr(756)));
            if (stream.Length == 0L)
                throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 57594), wbbqdx.ivdtqr(756)), wbblpp.rdcboz(wbbqea.ivdtrb("", 59467), wbbqdx.ivdtqr(1547)));
            // Bit 2 is added only for writable streams; CreateMapping turns that bit into the
            // protection value.
            int fileAccess = 4;
            if (stream.CanWrite)
                fileAccess = fileAccess | 2;
            fileStream = stream;
            leaveOpen = leaveStreamOpen;
            CreateMapping(stream.SafeFileHandle, fileAccess, name, fileStream.Length);
            ReadAllocationGranularity();
            // The first view starts at the stream's current position rather than at zero.
            MapView(stream.Position, allocationGranularity);
        }

        private void ReadAllocationGranularity()
        {
            // The struct is filled by the native call, and only its granularity field is kept.
            wbblgs.yjtpuu systemInfo = default(wbblgs.yjtpuu);
            wbblgs.xhjner(ref systemInfo);
            allocationGranularity = systemInfo.fvyexd;
        }

        ~CoreMemoryMappedFileAccessor()
        {
            Dispose(false);
        }

        public void Write(long position, byte[] buffer, int offset, int count)
        {
            // EnsureMapped may lower count when the range runs past the end of the mapping, and
            // only the lowered count is copied.
            int viewPosition = EnsureMapped(position, ref count);
            CopyToView(viewPosition, buffer, offset, count);
        }

        public void Write(long position, IntPtr source, int count)
        {
            int viewPosition = EnsureMapped(position, ref count);
            wbblgs.xhjney(new IntPtr(viewAddress.ToInt64() + viewPosition), source, (uint)count);
        }

        public int Read(long position, byte[] buffer, int offset, int count)
        {
            int viewPosition = EnsureMapped(position, ref count);
            return CopyFromView(viewPosition, buffer, offset, count);
        }

        public int Read(long position, IntPtr destination, int count)
        {
            int viewPosition = EnsureMapped(position, ref count);
            wbblgs.xhjney(destination, new IntPtr(viewAddress.ToInt64() + viewPosition), (uint)count);
            return count;
        }

        public void Flush()
        {
            FlushView();
        }

        private void Dispose(bool disposing)
        {
            // The managed stream is touched only on an explicit Dispose, never from the finalizer,
            // and is left alone when leaveOpen is set.
            if (disposing && fileStream != null && !leaveOpen)
                fileStream.Close();
            // Runs on both paths; zero-handle checks inside make a second call do nothing.
            CloseMapping();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void CopyToView(int viewPosition, byte[] buffer, int offset, int count)
        {
            Marshal.Copy(buffer, offset, new IntPtr(viewAddress.ToInt64() + viewPosition), count);
        }

        private int CopyFromView(int viewPosition, byte[] buffer, int offset, int count)
        {
            Marshal.Copy(new IntPtr(viewAddress.ToInt64() + viewPosition), buffer, offset, count);
            return count;
        }

        private void CreateMapping(SafeFileHandle fileHandle, int mapAccess, string name, long size)
        {
            access = mapAccess;
            // mapName gets an empty string for null, but the native calls still receive name as
            // given.
            mapName = name != null ? name : string.Empty;
            capacity = size;
            int protection = (mapAccess & 2) == 2 ? 4 : 2;
            // The 64-bit size is split into high and low 32-bit halves for the native call.
            uint sizeLow = (uint)(size & 4294967295L);
            uint sizeHigh = (uint)(size >> 32);
            int retries = wbbqdx.ivdtqr(15);
            int sleepTime = wbbqdx.ivdtqr(15);
            do
            {
                mappingHandle = wbblgs.xhjnes(fileHandle.DangerousGetHandle(), IntPtr.Zero, protection, sizeHigh, sizeLow, name);
                if (mappingHandle != IntPtr.Zero)
                    break;
                int win32Error = Marshal.GetLastWin32Error();
                // Only error code 5 leads to trying to open an existing mapping by name; any other
                // error throws at once.
                if (win32Error != 5)
                    throw new IOException(wbblgs.xhjnfb(win32Error), wbblgs.xhjnfa(win32Error));
                mappingHandle = wbblgs.xhjnet(mapAccess, false, name);
                if (mappingHandle != IntPtr.Zero)
                    break;
                win32Error = Marshal.GetLastWin32Error();
                // Error code 2 from the open attempt causes a sleep and another full
                // create-then-open round; the wait doubles each round.
                if (win32Error != 2)
                    throw new IOException(wbblgs.xhjnfb(win32Error), wbblgs.xhjnfa(win32Error));
                Thread.Sleep(sleepTime);
                sleepTime *= 2;
            }
            while (retries-- > 0);
            // Reached with a zero handle only after every retry has failed both calls.
            if (mappingHandle == IntPtr.Zero)
                throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59727), wbbqdx.ivdtqr(1548)));
        }

        /// <summary>
        /// Returns the number of bytes from position that the new view covers, which is less than
        /// size when the view is capped at capacity.
        /// </summary>
        private int MapView(long position, int size)
        {
            if (position > capacity)
                throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 63649), wbbqdx.ivdtqr(875)));
            if (size < 0)
                throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 58353), wbbqdx.ivdtqr(1549)));
            if (mappingHandle == IntPtr.Zero)
                throw new InvalidOperationException();
            // The old view is released before the new one is mapped; if mapping then fails, the
            // accessor is left with no view.
            UnmapView();
            long alignedOffset = AlignDown(position, allocationGranularity);
            int delta = (int)(position - alignedOffset);
            // Example with granularity 65536, position 70000 and size 100: alignedOffset is 65536,
            // delta is 4464, and mapSize rounds 4564 up to 65536.
            int mapSize = (int)AlignUp(size + delta, allocationGranularity);
            long remaining = capacity - alignedOffset;
            // Continuing that example with capacity 100000: remaining is 34464, so mapSize becomes
            // 34464 and the returned size becomes 30000.
            if (mapSize > remaining)
            {
                mapSize = (int)remaining;
                size = mapSize - delta;
            }
            uint offsetHigh = (uint)(alignedOffset >> 32);
            uint offsetLow = (uint)(alignedOffset & 4294967295L);
            viewAddress = wbblgs.xhjnev(mappingHandle, access, offsetHigh, offsetLow, new IntPtr(mapSize));
            if (viewAddress == IntPtr.Zero)
            {
                int win32Error = Marshal.GetLastWin32Error();
                throw new IOException(wbblgs.xhjnfb(win32Error), wbblgs.xhjnfa(win32Error));
            }
            viewOffset = alignedOffset;
            viewSize = mapSize;
            return size;
        }

        private void UnmapView()
        {
            if (viewAddress == IntPtr.Zero)
                return;
            if (!wbblgs.xhjnew(viewAddress))
            {
                int win32Error = Marshal.GetLastWin32Error();
                throw new IOException(wbblgs.xhjnfb(win32Error), wbblgs.xhjnfa(win32Error));
            }
            // Resetting the fields lets later calls see that no view exists and skip a second
            // unmap.
            viewAddress = IntPtr.Zero;
            viewOffset = 0L;
            viewSize = 0;
        }

        private void FlushView()
        {
            if (!wbblgs.xhjneu(viewAddress, new IntPtr(0)))
            {
                int win32Error = Marshal.GetLastWin32Error();
                throw new IOException(wbblgs.xhjnfb(win32Error), wbblgs.xhjnfa(win32Error));
            }
        }

        private void CloseMapping()
        {
            // The view has to be released before the mapping handle is closed.
            UnmapView();
            if (mappingHandle == IntPtr.Zero)
                return;
            if (!wbblgs.xhjnex(mappingHandle))
            {
                int win32Error = Marshal.GetLastWin32Error();
                throw new IOException(wbblgs.xhjnfb(win32Error), wbblgs.xhjnfa(win32Error));
            }
            mappingHandle = IntPtr.Zero;
        }

        private int EnsureMapped(long position, ref int count)
        {
            // Remaps only when the range starts before the view or ends past it; the new view
            // starts at or before position, so the returned offset is never negative.
            if (position < viewOffset || position + (long) count > viewOffset + viewSize)
                count = MapView(position, count);
            return (int) (position - viewOffset);
        }

        private long AlignDown(long value, int alignment)
        {
            // Clears the low bits; this only rounds correctly when alignment is a power of two, as
            // with 65536, where 70000 becomes 65536.
            return value & ~((long) alignment - 1L);
        }

        private long AlignUp(long value, int alignment)
        {
            // Adds alignment minus one before clearing the low bits, so 4564 becomes 65536 while
            // 65536 stays unchanged.
            return (value + (long) alignment - 1L) & ~((long) alignment - 1L);
        }
    }
}
