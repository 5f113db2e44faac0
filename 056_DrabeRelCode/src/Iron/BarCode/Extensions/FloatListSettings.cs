/*
 * Holds an enabled flag and a list of floats, and converts them to and from an unmanaged
 * FloatListSettingsNative struct. An instance is built either by copying another
 * IFloatListSettings or by reading a native struct from a pointer, which copies its float array
 * into managed memory. GetPointer, which the implicit IntPtr conversion also calls, allocates a
 * new float buffer and, unless the caller passes a destination, a block for the struct, then
 * writes the struct there. DeletePointer and Dispose free what the latest GetPointer allocated;
 * only one marshalled copy is tracked at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using IronSoftware.Pdfium.QPdf;

namespace Iron.BarCode.Extensions
{
    internal class FloatListSettings : IFloatListSettings, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// True when the caller supplied the destination block, so DeletePointer frees only the
        /// float buffer and leaves that block alone.
        /// </summary>
        private bool pointerOwner;

        private FloatListSettingsNative marshalledStruct;
        private readonly IReadOnlyList<float> values;
        private readonly bool enabled;
        /// <summary>
        /// Each conversion runs GetPointer again, which frees the previous marshalled copy, so an
        /// earlier converted pointer must not be used after a later one is made.
        /// </summary>
        public static implicit operator IntPtr(FloatListSettings settings)
        {
            return settings.GetPointer();
        }
        /// <inheritdoc />
        public IReadOnlyList<float> Values => values;

        /// <inheritdoc />
        public bool Enabled => enabled;
        IntPtr marshalledPointer = IntPtr.Zero;

        internal FloatListSettings(IFloatListSettings source)
        {
            values = source.Values;
            enabled = source.Enabled;
        }

        /// <summary>
        /// Copies the native floats into a managed array, so Values does not depend on how long the
        /// native buffer lives; for example, Count 3 copies 12 bytes, and any nonzero Enabled reads
        /// as true.
        /// </summary>
        internal FloatListSettings(IDocumentId documentId, IntPtr pointer)
        {
            var nativeStruct = Marshal.PtrToStructure<FloatListSettingsNative>(pointer);
            enabled = nativeStruct.Enabled != 0;

            if (nativeStruct.Count > 0 && nativeStruct.Values != IntPtr.Zero)
            {
                var copiedValues = new float[nativeStruct.Count];
                Marshal.Copy(nativeStruct.Values, copiedValues, 0, (int)nativeStruct.Count);
                this.values = copiedValues;
            }
            else
            {
                values = new List<float>();
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Force structure to be marshalled, return pointer to structure in unmanaged memory.
        /// </summary> 
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            // Frees the buffers from any earlier call first, so repeated calls do not leak memory.
            DeletePointer();

            // Create the structure in memory
            var nativeStruct = new FloatListSettingsNative();

            // OwnsMemory set to 1 tells FreeValues that this class allocated the Values buffer and
            // must free it.
            nativeStruct.OwnsMemory = 1;
            nativeStruct.Enabled = Enabled ? 1 : 0;
            nativeStruct.Count = (uint)Values.Count;
            if (Values.Count > 0)
            {
                // The buffer holds exactly Count floats; for example, 4 values take 16 bytes.
                nativeStruct.Values = Marshal.AllocHGlobal(Marshal.SizeOf<float>() * Values.Count);
                Marshal.Copy(Values.ToArray(), 0, nativeStruct.Values, Values.Count);
            }
            else
            {
                nativeStruct.Values = IntPtr.Zero;
            }

            marshalledStruct = nativeStruct;
            pointerOwner = pointer.HasValue;
            if (!pointer.HasValue)
            {
                pointer = Marshal.AllocHGlobal(Marshal.SizeOf(nativeStruct));
            }

            marshalledPointer = pointer.Value;
            // Passing false stops StructureToPtr from trying to free fields in the destination,
            // whose old contents may not be a valid struct.
            Marshal.StructureToPtr((object)nativeStruct, pointer.Value, false);

            return pointer.Value;
        }

        public void DeletePointer()
        {
            FreeValues();
            if (marshalledPointer != IntPtr.Zero && !pointerOwner)
            {
                Marshal.FreeHGlobal(marshalledPointer);
            }
            marshalledPointer = IntPtr.Zero;
        }

        internal void FreeValues()
        {
            // Before the first GetPointer, marshalledStruct is zeroed, so nothing is freed.
            if (marshalledStruct.OwnsMemory == 0)
            {
                return;
            }

            if (marshalledStruct.Values != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(marshalledStruct.Values);
            }

            // Clearing the pointer lets later calls skip the free, so the same buffer is not freed
            // twice.
            marshalledStruct.Values = IntPtr.Zero;
        }
    }
}
