using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class QPdfSafeHandle : SafeHandle
    {
        // Pin on the buffer last passed to ReadMemory; native code keeps reading it until cleanup.
        private GCHandle pinnedInput;

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        // Constructor for SafeHandle with the native resource being 'null' to start off
        private QPdfSafeHandle() : base(IntPtr.Zero, true) { }

        // Create a new qpdf instance
        public static QPdfSafeHandle Create()
        {
            var safeHandle = new QPdfSafeHandle();
            var nativeHandle = QPdfInterop.qpdf_init();
            // If qpdf_init returns zero, the handle stays invalid and ReleaseHandle is never
            // called for it.
            safeHandle.SetHandle(nativeHandle);
            return safeHandle;
        }

        // Read a PDF from memory
        public int ReadMemory(byte[] buffer, string password)
        {
            // Pinning stops the GC from moving the array while native code reads it through the
            // raw address. The pin is kept until the handle is released, because native code
            // keeps reading the buffer; the finally block unpins it only when the native call
            // throws.
            GCHandle pinnedBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            bool keepPin = false;
            try
            {
                var bufferAddress = pinnedBuffer.AddrOfPinnedObject();
                int result = QPdfInterop.qpdf_read_memory(handle, lkfscb.gvpate(55239), bufferAddress, (UInt64)buffer.Length, password);
                if (pinnedInput.IsAllocated)
                {
                    pinnedInput.Free();
                }
                pinnedInput = pinnedBuffer;
                keepPin = true;
                return result;
            }
            finally
            {
                if (!keepPin && pinnedBuffer.IsAllocated)
                {
                    pinnedBuffer.Free();
                }
            }
        }

        public int InitWrite(string fileName)
        {
            return QPdfInterop.qpdf_init_write(this.handle, fileName);
        }

        public void SetLinearization(bool value)
        {
            // The native side takes an int flag, 1 or 0.
            QPdfInterop.qpdf_set_linearization(this.handle, value ? 1 : 0);
        }

        public bool IsLinearized()
        {
            // Only an exact 1 counts as linearized.
            return QPdfInterop.qpdf_is_linearized(this.handle) == 1;
        }

        public int Write()
        {
            return QPdfInterop.qpdf_write(this.handle);
        }

        public bool HasError()
        {
            // Any nonzero result means an error is pending.
            return QPdfInterop.qpdf_has_error(this.handle) != 0;
        }

        public void SetNewlineBeforeEndstream(bool value)
        {
            QPdfInterop.qpdf_set_newline_before_endstream(this.handle, value);
        }

        public void SetMinimumPdfVersion(string version)
        {
            QPdfInterop.qpdf_set_minimum_pdf_version(this.handle, version);
        }

        public IntPtr GetError()
        {
            return QPdfInterop.qpdf_get_error(this.handle);
        }

        public string GetErrorFullText(IntPtr error)
        {
            IntPtr text = QPdfInterop.qpdf_get_error_full_text(this.handle, error);
            return Marshal.PtrToStringAnsi(text);
        }

        protected override bool ReleaseHandle()
        {
            IntPtr nativeHandle = this.handle;
            // qpdf_cleanup takes the pointer by reference. Zeroing the field afterwards makes
            // IsInvalid true, so the instance is never freed twice.
            QPdfInterop.qpdf_cleanup(ref nativeHandle);
            if (pinnedInput.IsAllocated)
            {
                pinnedInput.Free();
            }
            this.handle = IntPtr.Zero;
            return true;
        }
    }
}
