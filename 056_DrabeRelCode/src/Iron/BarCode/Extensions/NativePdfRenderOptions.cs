/*
 * Carries a float list and an enabled flag between managed code and the native psscct structure.
 * One constructor copies both from another psscbj. The other reads a psscct from a native pointer
 * and copies its floats into a managed array, so the object no longer depends on that buffer.
 * GetPointer first calls DeletePointer to release what the previous call allocated, then builds a
 * new psscct. It allocates unmanaged memory for the floats and, unless the caller supplies a
 * pointer, for the structure itself. Dispose calls DeletePointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class NativePdfRenderOptions : psscbj, IMarshalableStruct, IDisposable
    {
        private bool hasExternalPointer;
        private psscct nativeData;
        private readonly IReadOnlyList<float> values;
        private readonly bool enabled;

        /// <summary>
        /// Implicitly converts the options to a pointer holding the native structure data.
        /// </summary>
        /// <param name="settings"><see cref="NativePdfRenderOptions"/> instance</param>
        public static implicit operator nint(NativePdfRenderOptions settings) => settings.GetPointer();

        public IReadOnlyList<float> wggqpb => values;

        public bool wggqpc => enabled;

        private nint pointer = System.IntPtr.Zero;

        internal NativePdfRenderOptions(psscbj options)
        {
            values = options.wggqpb;
            enabled = options.wggqpc;
        }
        internal NativePdfRenderOptions(IronSoftware.IDocumentId document, nint data)
        {
            var native = Marshal.PtrToStructure<psscct>(data);
            enabled = native.drmrgf != psscfa.kwbmit(1); //to account for C++ (1 or -1) and C# bool (1 or 0)
            
            // Floats are copied only when the count is above a fixed threshold and the pointer is
            // non-null. Otherwise the list is empty, so a null array pointer is never read.
            if (native.drmrge > psscfa.kwbmit(1) && native.drmrgg != System.IntPtr.Zero)
            {
                var copiedValues = new float[native.drmrge];
                Marshal.Copy(native.drmrgg, copiedValues, psscfa.kwbmit(1), (int)native.drmrge);
                values = copiedValues;
            }
            else
            {
                values = new List<float>();
            }
        }
        
        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Each call invalidates the pointer returned by the previous call, including one obtained
        /// through the implicit nint conversion. When pointerIn is given, the structure is written
        /// there, and that memory stays owned by the caller.
        /// </summary>
        public nint GetPointer(System.Nullable<nint> pointerIn = default)
        {
            DeletePointer();
          
            var data = new psscct
            {
                drmrgh = psscfa.kwbmit(0),
                drmrgf = wggqpc ? 1 : 0, // BooleanToInt
                drmrge = (uint) wggqpb.Count,
                drmrgg = wggqpb.Count > psscfa.kwbmit(1) //make sure native code doesn't read a pointer of null
                    ? Marshal.AllocHGlobal(Marshal.SizeOf<float>() * wggqpb.Count)
                    : System.IntPtr.Zero
            };
            
            // The float buffer is allocated under the same count test just above, so the copy
            // never targets a zero pointer.
            if (wggqpb.Count > psscfa.kwbmit(1)) Marshal.Copy(wggqpb.ToArray(), psscfa.kwbmit(1), data.drmrgg, wggqpb.Count);

            nativeData = data;

            // Recorded so that DeletePointer frees the structure block only when GetPointer
            // allocated it.
            hasExternalPointer = pointerIn.HasValue;

            if (!pointerIn.HasValue)
                pointerIn = Marshal.AllocHGlobal(Marshal.SizeOf<psscct>(data));

            pointer = pointerIn.Value;
            // fDeleteOld is false, so whatever the target memory held before is overwritten
            // without being released.
            Marshal.StructureToPtr(data, pointerIn.Value, false);
            return pointerIn.Value;
        }

        public void DeletePointer()
        {
            FreeNativeData();
            // Clearing the field afterwards lets DeletePointer and Dispose run more than once
            // without freeing the same block twice.
            if (pointer != System.IntPtr.Zero && !hasExternalPointer)
                Marshal.FreeHGlobal(pointer);
            pointer = System.IntPtr.Zero;
        }

        internal void FreeNativeData()
        {
            // The float buffer is released only when the stored structure's drmrgh field is
            // non-zero; otherwise the method returns without freeing anything.
            if (nativeData.drmrgh == 0) return;
            if (nativeData.drmrgg != System.IntPtr.Zero)
                Marshal.FreeHGlobal(nativeData.drmrgg);
            nativeData.drmrgg = System.IntPtr.Zero;

        }
    }
}
