/*
 * Gives positional reads and writes over a native memory mapping, either of an open FileStream or
 * of a named mapping built on a handle made from -1. Each constructor first loads an alignment
 * unit from native system info. CreateMapping then obtains the mapping handle, and MapView maps
 * one window over part of it. Every Read and Write goes through EnsureMapped, which remaps the
 * window when the requested range lies outside it and can shrink the count to what fits before
 * capacity. Dispose unmaps the view and closes the mapping handle; it also closes the stream
 * unless LeaveOpen is set.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
internal sealed class MappedFileView : IDisposable
{
    /// <summary>
    /// Aligned start of the current window, not the caller's offset; EnsureMapped subtracts it to
    /// turn an absolute position into an index within the view.
    /// </summary>
    private long viewOffset;
    private int viewSize;
    /// <summary>
    /// Fixed when the mapping is created; for a FileStream it is the length at construction, so
    /// bytes added to the file later cannot be reached.
    /// </summary>
    private long capacity;
    private int allocationGranularity;
    private IntPtr viewPointer;
    private FileStream stream;
    private string mapName;
    private IntPtr mappingHandle;
    /// <summary>
    /// Access flags saved by CreateMapping and reused for every later view mapping.
    /// </summary>
    private int access;
    private bool leaveOpen;

    public System.IO.FileStream Stream
    {
        get {
            return stream;
        }
    }

    public int Access
    {
        get {
            return access;
        }
    }

    public bool LeaveOpen {
        get {
            return leaveOpen;
        }
        set {
            leaveOpen = value;
        }
    }

    public long ViewOffset
    {
        get
        {
            return viewOffset;
        }
        set
        {
            // A value outside the mapping is rejected, and the current value is a no-op. Any other
            // value remaps with the previous viewSize, so ViewOffset then reads back the aligned
            // start rather than the value set.
            if (value < kytdkl.bpqynq(3) || value >= capacity)
            {
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 61715), kytdkl.bpqynq(1553)));
            }
            if (viewOffset == value)
            {
                return;
            }
            MapView(value, viewSize);
        }
    }

    public long Capacity
    {
        get
        {
            return capacity;
        }
    }

public static MappedFileView Create(string name, long size)
{
    return new MappedFileView(name, kytdkl.bpqynq(9), size);
}

public MappedFileView(string name, int desiredAccess, long size)
{
    if (name == null)
    {
        throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59282), kytdkl.bpqynq(474)));
    }
    LoadAllocationGranularity();
    // No stream is kept on this path, so Dispose has only the mapping to release.
    CreateMapping(new SafeFileHandle(new IntPtr(-1), kytdkl.bpqynq(3) != 0), desiredAccess, name, size);
    MapView(kytdkl.bpqynq(3), allocationGranularity);
}

public MappedFileView(FileStream fileStream, bool leaveOpen) : this(fileStream, (string)null, leaveOpen)
{
}

public MappedFileView(FileStream fileStream, string name, bool leaveOpen)
{
    if (fileStream == null)
    {
        throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61716), kytdkl.bpqynq(763)));
    }
    // An empty stream is rejected before any mapping is attempted.
    if (fileStream.Length == 0L)
    {
        throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61716), kytdkl.bpqynq(763)), kysykl.gknwmm(kytdko.bpqyoa("", 63691), kytdkl.bpqynq(1554)));
    }
    // A writable stream adds an extra flag, and CreateMapping tests that same flag to choose the
    // page protection.
    int desiredAccess = kytdkl.bpqynq(10);
    if (fileStream.CanWrite)
    {
        desiredAccess |= kytdkl.bpqynq(9);
    }
    stream = fileStream;
    LoadAllocationGranularity();
    this.leaveOpen = leaveOpen;
    CreateMapping(fileStream.SafeFileHandle, desiredAccess, name, stream.Length);
    // The first window starts at the stream's current position.
    MapView(fileStream.Position, allocationGranularity);
}

private void LoadAllocationGranularity()
{
    kysybo.sqppdp systemInfo = default(kysybo.sqppdp);
    kysybo.yporlk(ref systemInfo);
    allocationGranularity = systemInfo.kcgiql;
}

~MappedFileView()
{
    Dispose(kytdkl.bpqynq(3) != 0);
}

public void Write(long position, byte[] buffer, int offset, int count)
{
    // EnsureMapped may lower count near capacity, so only that many bytes are copied and the
    // caller is not told.
    int viewPosition = EnsureMapped(position, ref count);
    CopyToView(viewPosition, buffer, offset, count);
}

public void Write(long position, IntPtr source, int count)
{
    int viewPosition = EnsureMapped(position, ref count);
    kysybo.yporlr(new IntPtr(viewPointer.ToInt64() + viewPosition), source, (uint)count);
}

public int Read(long position, byte[] buffer, int offset, int count)
{
    int viewPosition = EnsureMapped(position, ref count);
    return CopyFromView(viewPosition, buffer, offset, count);
}

public int Read(long position, IntPtr destination, int count)
{
    int viewPosition = EnsureMapped(position, ref count);
    kysybo.yporlr(destination, new IntPtr(viewPointer.ToInt64() + viewPosition), (uint)count);
    // Returns the count after EnsureMapped, which can be smaller than requested.
    return count;
}

public void Flush()
{
    FlushView();
}

private void Dispose(bool disposing)
{
    // The finalizer passes false, so the stream is only closed on explicit Dispose, while the
    // native mapping is released on both paths.
    if (disposing && stream != null && !leaveOpen)
    {
        stream.Close();
    }
    CloseMapping();
}

public void Dispose()
{
    Dispose(kytdkl.bpqynq(2) != 0);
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

private void CreateMapping(SafeFileHandle fileHandle, int desiredAccess, string name, long size)
{
    access = desiredAccess;
    mapName = name ?? string.Empty;
    capacity = size;
    // Protection is picked from whether the writable flag is fully present in desiredAccess.
    int protection = (desiredAccess & kytdkl.bpqynq(9)) == kytdkl.bpqynq(9) ? kytdkl.bpqynq(10) : kytdkl.bpqynq(9);
    // Splits the 64-bit size for the native call; for example, 0x100000010 gives sizeLow 0x10.
    uint sizeLow = (uint)(size & 0xFFFFFFFFL);
    uint sizeHigh = (uint)(size >> kytdkl.bpqynq(57));
    int delay = kytdkl.bpqynq(15);
    int retries = kytdkl.bpqynq(15);
    // Creation is tried first. On one specific error code, the existing mapping is opened by name.
    // If opening fails with another specific code, the thread sleeps, multiplies the delay and
    // retries until the retry counter runs out. Any other error throws IOException at once.
    while (true)
    {
        mappingHandle = kysybo.yporll(fileHandle.DangerousGetHandle(), IntPtr.Zero, protection, sizeHigh, sizeLow, name);
        if (mappingHandle != IntPtr.Zero)
        {
            break;
        }
        int error = Marshal.GetLastWin32Error();
        if (error != kytdkl.bpqynq(29))
        {
            throw new IOException(kysybo.yporlu(error), kysybo.yporlt(error));
        }
        mappingHandle = kysybo.yporlm(desiredAccess, kytdkl.bpqynq(3) != 0, name);
        if (mappingHandle != IntPtr.Zero)
        {
            break;
        }
        error = Marshal.GetLastWin32Error();
        if (error != kytdkl.bpqynq(9))
        {
            throw new IOException(kysybo.yporlu(error), kysybo.yporlt(error));
        }
        Thread.Sleep(delay);
        delay *= kytdkl.bpqynq(9);
        if (retries <= kytdkl.bpqynq(3))
        {
            break;
        }
        retries -= kytdkl.bpqynq(2);
    }
    // Reached only when the retries are exhausted without a handle.
    if (mappingHandle == IntPtr.Zero)
    {
        throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("", 58368), kytdkl.bpqynq(1555)));
    }
}

private int MapView(long offset, int size)
{
    if (offset > capacity)
    {
        throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58199), kytdkl.bpqynq(882)));
    }
    if (size < kytdkl.bpqynq(3))
    {
        throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 58239), kytdkl.bpqynq(1556)));
    }
    if (mappingHandle == IntPtr.Zero)
    {
        throw new InvalidOperationException();
    }
    // The old window is released before the new one is mapped, so a failure below leaves no view
    // mapped.
    UnmapView();
    long start = AlignDown(offset, allocationGranularity);
    int delta = (int)(offset - start);
    int length = (int)AlignUp(size + delta, allocationGranularity);
    // Trims the window at capacity. For example, with start 65536, offset 70000 and capacity
    // 100000, delta is 4464 and available is 34464. A longer length is cut to 34464, and the
    // returned size becomes 30000.
    long available = capacity - start;
    if (length > available)
    {
        length = (int)available;
        size = length - delta;
    }
    uint offsetHigh = (uint)(start >> kytdkl.bpqynq(57));
    uint offsetLow = (uint)(start & 0xFFFFFFFFL);
    viewPointer = kysybo.yporlo(mappingHandle, access, offsetHigh, offsetLow, new IntPtr(length));
    if (viewPointer == IntPtr.Zero)
    {
        int lastWin32Error = Marshal.GetLastWin32Error();
        throw new IOException(kysybo.yporlu(lastWin32Error), kysybo.yporlt(lastWin32Error));
    }
    // Both bounds are recorded only after the native call succeeds.
    viewOffset = start;
    viewSize = length;
    return size;
}

private void UnmapView()
{
    if (viewPointer == IntPtr.Zero)
    {
        return;
    }
    if (!kysybo.yporlp(viewPointer))
    {
        int lastWin32Error = Marshal.GetLastWin32Error();
        throw new IOException(kysybo.yporlu(lastWin32Error), kysybo.yporlt(lastWin32Error));
    }
    viewPointer = IntPtr.Zero;
    // The window bounds are reset together with the pointer, so stale bounds never outlive the
    // view.
    viewOffset = kytdkl.bpqynq(3);
    viewSize = kytdkl.bpqynq(3);
}

private void FlushView()
{
    // Flushes through the current view pointer, with the length argument taken from a constant.
    if (!kysybo.yporln(viewPointer, new IntPtr(kytdkl.bpqynq(3))))
    {
        int lastWin32Error = Marshal.GetLastWin32Error();
        throw new IOException(kysybo.yporlu(lastWin32Error), kysybo.yporlt(lastWin32Error));
    }
}

private void CloseMapping()
{
    // The view must be unmapped before the mapping handle is closed.
    UnmapView();
    if (mappingHandle == IntPtr.Zero)
    {
        return;
    }
    if (!kysybo.yporlq(mappingHandle))
    {
        int lastWin32Error = Marshal.GetLastWin32Error();
        throw new IOException(kysybo.yporlu(lastWin32Error), kysybo.yporlt(lastWin32Error));
    }
    mappingHandle = IntPtr.Zero;
}

private int EnsureMapped(long position, ref int count)
{
    // Remaps only when the requested range is not fully inside the current window; MapView's
    // returned size replaces count.
    if (position < viewOffset || position + count > viewOffset + viewSize)
    {
        count = MapView(position, count);
    }
    return (int)(position - viewOffset);
}

private long AlignDown(long value, int alignment)
{
    // Masks value with the complement of alignment minus a constant; MapView uses the result as
    // the window start handed to the native mapping call.
    return value & ~(alignment - kytdkl.bpqynq(2));
}

private long AlignUp(long value, int alignment)
{
    return value + alignment - kytdkl.bpqynq(2) & ~(alignment - kytdkl.bpqynq(2));
}
}
}
