/*
 * Wraps a mapped view of a file or named region. Each constructor gets a mapping handle in ffuipd,
 * reads the allocation granularity with ffuiou, and then maps a first window through ffuipe. The
 * read and write methods turn an absolute position into an offset inside the current window with
 * ffuipi, which remaps when the range falls outside it. They then copy between the window pointer
 * and managed arrays or raw pointers. Disposal unmaps the window before closing the mapping
 * handle, and closes the stream only when leaveOpen is false.
 */
#nullable enable
#pragma warning disable
#nullable enable
namespace DrabeRelCode.Extensions {
	using Microsoft.Win32.SafeHandles;
	using System;
	using System.Runtime.InteropServices;
	using System.IO;
	using System.Threading;
	internal sealed partial class shycoy : IDisposable
	{
		/// <summary>
		/// Absolute start of the mapped window; with njraps it bounds the range ffuipi serves
		/// without remapping.
		/// </summary>
		private long njrapr;
		private int njraps;
		private long njrapt;
		/// <summary>
		/// Granularity read from system info by ffuiou; constructors pass it as the size of the
		/// first window.
		/// </summary>
		private int njrapu;
		/// <summary>
		/// Pointer to the mapped window, zero when no window is mapped.
		/// </summary>
		private nint njrapv;
		private System.IO.FileStream njrapw;
		private string njrapx;
		/// <summary>
		/// Mapping handle from ffuipd, zero once ffuiph has released it.
		/// </summary>
		private nint njrapy;
		private int njrapz;
		private bool njraqa;

		public System.IO.FileStream laclyo {
			get { return this.njrapw; }
		}
		public int laclyp {
			get { return this.njrapz; }
		}
		public bool laclyq {
			get { return this.njraqa; }
			set { this.njraqa = value; }
		}
		public long laclyr {
			get { return this.njrapr; }
			set {
				// The non-short-circuit | evaluates both tests; valid positions run from 0 to
				// capacity minus one.
				if (value < 0 | value >= this.njrapt)
					throw new ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("", 62295), shyhmb.dpdmfl(1546)));
				if (this.njrapr == value)
					return;
				// Remaps at the new position while keeping the current window size.
				ffuipe(value, this.njraps);
			}
		}
		public long laclys {
			get { return this.njrapt; }
		}
		public static shycoy ffuiot(string name, long capacity)
		{
			return new shycoy(name, shyhmb.dpdmfl(9), capacity);
		}
		public shycoy(string name, int access, long capacity) 
		{
			if (name == null)
				throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63470), shyhmb.dpdmfl(467)));

			// ownsHandle is false, so disposing this wrapper never closes the -1 handle; capacity
			// alone sizes the mapping.
			ffuipd(new Microsoft.Win32.SafeHandles.SafeFileHandle(new System.IntPtr(-1), false), access, name, capacity);
			// Must run before ffuipe, because njrapu is zero until ffuiou sets it.
			ffuiou();
			ffuipe(0L, this.njrapu);
		}

		public shycoy(System.IO.FileStream stream, bool leaveOpen) : this(stream, null, leaveOpen)
		{
		}


		public shycoy(System.IO.FileStream stream, string name, bool leaveOpen) 
		{
			if (stream == null)
				throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60675), shyhmb.dpdmfl(756)));
			// An empty stream is rejected, since the mapping capacity is taken from the stream
			// length.
			if (stream.Length == 0L)
				throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60675), shyhmb.dpdmfl(756)), shycxr.jhdhry(shyhme.dpdmfv("", 58269), shyhmb.dpdmfl(1547)));
			int access = shyhmb.dpdmfl(10);
			if (stream.CanWrite)
				access |= shyhmb.dpdmfl(9);
			this.njrapw = stream;
			this.njraqa = leaveOpen;
			ffuipd(stream.SafeFileHandle, access, name, this.njrapw.Length);
			ffuiou();
			// The first window starts at the stream's current position.
			ffuipe(stream.Position, this.njrapu);
		}

	
		private void ffuiou()
		{
			shycou.ctqxly systemInfo = default(shycou.ctqxly);
			shycou.kacmup(ref systemInfo);
			this.njrapu = systemInfo.bevijb;
		}

		~shycoy() 
		{
			this.ffuipa(false);
		}

		public void ffuiov(long position, byte[] buffer, int offset, int count)
		{
			// ffuipi may remap and shrink count, so only the returned count of bytes is copied.
			int viewOffset = this.ffuipi(position, ref count);
			this.ffuipb(viewOffset, buffer, offset, count);
		}

		public void ffuiow(long position, nint source, int count)
		{
			int viewOffset = this.ffuipi(position, ref count);
			shycou.kacmuw(new System.IntPtr(((System.IntPtr) this.njrapv).ToInt64() + viewOffset), source, (uint) count);
		}

		public int ffuiox(long position, byte[] buffer, int offset, int count)
		{
			int viewOffset = this.ffuipi(position, ref count);
			return this.ffuipc(viewOffset, buffer, offset, count);
		}

		public int ffuioy(long position, nint destination, int count)
		{
			int viewOffset = this.ffuipi(position, ref count);
			shycou.kacmuw(destination, new System.IntPtr(((System.IntPtr) this.njrapv).ToInt64() + viewOffset), (uint) count);
			return count;
		}

		public void ffuioz() => this.ffuipg();

		private void ffuipa(bool disposing)
		{
			// On the finalizer path the stream is left alone, because it may already have been
			// finalized; only the native resources are released.
			if (disposing && this.njrapw != null && !this.njraqa)
				this.njrapw.Close();
			this.ffuiph();
		}

		public void Dispose()
		{
			this.ffuipa(true);
			GC.SuppressFinalize(this);
		}

		private void ffuipb(int viewOffset, byte[] buffer, int offset, int count) => System.Runtime.InteropServices.Marshal.Copy(buffer, offset, new System.IntPtr(((System.IntPtr) this.njrapv).ToInt64() + viewOffset), count);

		private int ffuipc(int viewOffset, byte[] buffer, int offset, int count)
		{
			System.Runtime.InteropServices.Marshal.Copy(new System.IntPtr(((System.IntPtr) this.njrapv).ToInt64() + viewOffset), buffer, offset, count);
			return count;
		}

		private void ffuipd(
		  SafeFileHandle safeHandle,
		  int requestedAccess,
		  string path,
		  long capacity)
		{
			this.njrapz = requestedAccess;
			this.njrapx = path ?? string.Empty;
			this.njrapt = capacity;
			// The protection value depends on whether every bit of the dpdmfl(9) flag is set in
			// the requested access.
			int protection = (requestedAccess & shyhmb.dpdmfl(9)) == shyhmb.dpdmfl(9) ? shyhmb.dpdmfl(10) : shyhmb.dpdmfl(9);
			uint dwMaximumSizeHigh = (uint) (capacity >> shyhmb.dpdmfl(75));
			// The capacity is split into two 32-bit halves; the low half keeps the bottom 32 bits.
			uint dwMaximumSizeLow = (uint) (capacity & 4294967295L);
			int attempts = shyhmb.dpdmfl(15);
			int millisec = shyhmb.dpdmfl(15);
			while (true)
			{
				this.njrapy = shycou.kacmuq(safeHandle.DangerousGetHandle(), IntPtr.Zero, protection, dwMaximumSizeHigh, dwMaximumSizeLow, path);
				if (this.njrapy != IntPtr.Zero)
					break;
				int lastWin32Error = Marshal.GetLastWin32Error();
				// Only this one error code leads to the fallback call kacmur; any other failure
				// throws at once.
				if (lastWin32Error != shyhmb.dpdmfl(29))
					throw new IOException(shycou.kacmuz(lastWin32Error), shycou.kacmuy(lastWin32Error));
				this.njrapy = shycou.kacmur(requestedAccess, false, path);
				if (this.njrapy != IntPtr.Zero)
					break;
				lastWin32Error = Marshal.GetLastWin32Error();
				if (lastWin32Error != shyhmb.dpdmfl(9))
					throw new IOException(shycou.kacmuz(lastWin32Error), shycou.kacmuy(lastWin32Error));
				// Each round sleeps and then multiplies the delay, so later retries wait longer.
				Thread.Sleep(millisec);
				millisec *= shyhmb.dpdmfl(9);
				// Because of the post-decrement, the loop gives up only after attempts has reached
				// zero, so it makes one more round than its starting value.
				if (attempts-- <= 0)
					break;
			}
			if (this.njrapy == IntPtr.Zero)
			{
				Marshal.GetLastWin32Error();
				throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 59217), shyhmb.dpdmfl(1548)));
			}
		}

		private void ffuipf()
		{
			if (this.njrapv == IntPtr.Zero)
				return;
			if (!shycou.kacmuu(this.njrapv))
			{
				int lastWin32Error = Marshal.GetLastWin32Error();
				throw new IOException(shycou.kacmuz(lastWin32Error), shycou.kacmuy(lastWin32Error));
			}
			this.njrapv = IntPtr.Zero;
			this.njrapr = 0L;
			this.njraps = 0;
		}

		private void ffuipg()
		{
			if (!shycou.kacmus(this.njrapv, IntPtr.Zero))
			{
				int lastWin32Error = Marshal.GetLastWin32Error();
				throw new IOException(shycou.kacmuz(lastWin32Error), shycou.kacmuy(lastWin32Error));
			}
		}

		private void ffuiph()
		{
			// The view is unmapped before the mapping handle is closed; ffuipf also resets the
			// window bounds.
			ffuipf();

			if (this.njrapy != IntPtr.Zero)
			{
				if (!shycou.kacmuv(this.njrapy))
				{
					int lastWin32Error = Marshal.GetLastWin32Error();
					throw new IOException(shycou.kacmuz(lastWin32Error), shycou.kacmuy(lastWin32Error));
				}
				this.njrapy = IntPtr.Zero;
			}
		}

		private int ffuipi(long position, ref int count)
		{
			// Example: with a window at 65536 of size 4096, position 66000 and count 100 end at
			// 66100, which is within 69632, so there is no remap and the offset is 464.
			if (position < this.njrapr || position + (long) count > this.njrapr + (long) this.njraps)
				count = ffuipe(position, count);

			return (int) (position - this.njrapr);
		}

		/// <summary>
		/// Rounds down to a power-of-two alignment: 70000 with 65536 gives 65536; ffuipk rounds the
		/// same value up to 131072.
		/// </summary>
		private long ffuipj(long value, int alignment) => value & ~((long) alignment - 1L);

		private long ffuipk(long value, int alignment) => (value + (long) alignment - 1L) & ~((long) alignment - 1L);
}
}
