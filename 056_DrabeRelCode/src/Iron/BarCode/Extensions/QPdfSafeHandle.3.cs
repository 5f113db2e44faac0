using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Safe handle for QPDF objects.
    /// </summary>
    internal class QPdfSafeHandle : SafeHandle
    {
        // Pin on the buffer last passed to ReadMemory; native code keeps reading it until cleanup.
        private GCHandle pinnedInput;

        private QPdfSafeHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid => handle == IntPtr.Zero;

        public static QPdfSafeHandle Create()
        {
            var qdoc = new QPdfSafeHandle();
            // If qpdf_init returns zero, the handle stays invalid and ReleaseHandle is never
            // invoked.
            var handle = QPdfInterop.qpdf_init();
            qdoc.SetHandle(handle);
            return qdoc;
        }

        public int ReadMemory(byte[] data, string password) 
        {
            // Pinned so the garbage collector cannot move the array while native code reads it;
            // the pin is kept until the handle is released, or freed here if the call throws.
            var pinHandle = GCHandle.Alloc(data, GCHandleType.Pinned);
            var keepPin = false;
            try
            {
                var pointer = pinHandle.AddrOfPinnedObject();
                var result = QPdfInterop.qpdf_read_memory(handle, "", pointer, (ulong)data.Length, password);
                if (pinnedInput.IsAllocated)
                {
                    pinnedInput.Free();
                }
                pinnedInput = pinHandle;
                keepPin = true;
                return result;
            }
            finally
            {
                if (!keepPin && pinHandle.IsAllocated)
                {
                    pinHandle.Free();
                }
            }
        }

        public int InitWrite(string fileName) 
        {
            return QPdfInterop.qpdf_init_write(handle, fileName);
        }

        public void SetLinearization(bool linearize) 
        {
            QPdfInterop.qpdf_set_linearization(handle, linearize ? 1 : 0);
        }

        public bool IsLinearized() 
        {
            return QPdfInterop.qpdf_is_linearized(handle) == 1;
        }

        public int Write() 
        {
            return QPdfInterop.qpdf_write(handle);
        }

        public bool HasError() 
        {
            return QPdfInterop.qpdf_has_error(handle) != 0;
        }

        protected override bool ReleaseHandle()
        {
            // qpdf_cleanup takes the pointer by reference, so a local copy is passed and the field
            // is cleared afterwards, leaving IsInvalid true once released.
            var local = handle;
            QPdfInterop.qpdf_cleanup(ref local);
            if (pinnedInput.IsAllocated)
            {
                pinnedInput.Free();
            }
            handle = IntPtr.Zero;
            return true;
        }
    }
}
