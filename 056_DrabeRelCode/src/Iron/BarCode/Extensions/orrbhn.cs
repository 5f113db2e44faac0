/*
 * RenderImageSettings holds a float list and an enabled flag, taken either from another orrbfx or
 * read from an orrbhk struct at a native pointer. GetPointer turns them into an orrbhk in
 * unmanaged memory: the floats are copied into a new HGlobal block, and the struct is written
 * either to a caller-given address or to a block it allocates itself. Every GetPointer call and
 * Dispose first runs DeletePointer, which frees what the previous call allocated, so only the
 * latest pointer stays valid. RenderFlags is a flat struct of native option fields whose
 * parameterless constructor sets every field.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Drawing;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System.Linq;
using System.Collections.Generic;
using Iron.BarCode.Extensions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Settings that can be marshalled to a native struct.
    /// </summary>
    internal class RenderImageSettings : orrbfx, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// True when the struct was written to a caller-supplied address; DeletePointer then leaves
        /// that memory alone and frees only the float array.
        /// </summary>
        private bool pointerProvided;
        /// <summary>
        /// Copy of the struct last written by GetPointer, kept so FreeNativeMemory can find and
        /// free its float array. Until GetPointer runs, its fields are default zeros.
        /// </summary>
        private orrbhk nativeSettings;
        private readonly IReadOnlyList<float> values;
        private readonly bool enabled;

        /// <summary>
        /// Address last returned by GetPointer, or zero when no pointer is outstanding.
        /// </summary>
        private nint pointer = System.IntPtr.Zero;

        /// <summary>
        /// Implicit converter to convert RenderImageSettings to a C pointer
        /// </summary>
        /// <param name="settings">
        /// The settings
        /// </param>
        /// <returns></returns>
        public static implicit operator nint(RenderImageSettings settings) => settings.GetPointer();

        public IReadOnlyList<float> ubpjpz => values;


        public bool ubpjqa => enabled;

        /// <summary>
        /// Shares the source's list instance and flag instead of copying them. No native memory is
        /// allocated until GetPointer is called.
        /// </summary>
        internal RenderImageSettings(orrbfx source)
        {
            values = source.ubpjpz;
            enabled = source.ubpjqa;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderImageSettings" /> class from a native struct.
        /// </summary>
        internal RenderImageSettings(IDocumentId documentId, nint nativePointer)
        {
            pointer = IntPtr.Zero;

            // The native array is copied into a managed buffer, so the values no longer depend on
            // native memory once construction ends. Because pointer stays zero and nativeSettings
            // stays default, Dispose on such an instance frees nothing.
            orrbhk native = Marshal.PtrToStructure<orrbhk>(nativePointer);
            enabled = native.hrxfja > orrbkn.jcomog(1);
            // The array is read only when both the count test passes and the array pointer is
            // non-null. Otherwise values is an empty list.
            if (native.hrxfiz > orrbkn.jcomog(1) && native.hrxfjb != IntPtr.Zero)
            {
                float[] buffer = new float[native.hrxfiz];

                Marshal.Copy(native.hrxfjb, buffer, orrbkn.jcomog(1), (int)native.hrxfiz);

                values = buffer;
            }
            else
            {
                values = new List<float>();
            }
        }

    /// <summary>
    /// Releases the native pointer.
    /// </summary>
    public void Dispose()
    {
        // Frees the float array and any struct block this instance allocated. Memory at a
        // caller-supplied target is not freed here.
        DeletePointer();
    }

        /// <summary>
        /// Gets the rendered settings as a pointer to a c struct to 
        /// be passed to native methods
        /// </summary>
        /// <returns>
        /// A pointer to some native heap memory containing the settings
        /// </returns>
        public nint GetPointer(
            nint? target = null)
        {
            // Releases the allocations from the previous call before making new ones, so repeated
            // calls do not accumulate HGlobal blocks.
            DeletePointer();

            orrbhk native;
            native.hrxfjc = orrbkn.jcomog(2);
            native.hrxfja = ubpjqa ? orrbkn.jcomog(2) : orrbkn.jcomog(1);
            // The count is taken from the same list that is copied below, so the native count and
            // the array length match.
            native.hrxfiz = (uint)ubpjpz.Count;
            if (ubpjpz.Count > orrbkn.jcomog(1))
            {
                // The block size is the float size times the count. With 3 values and 4-byte
                // floats, that is 12 bytes.
                native.hrxfjb = Marshal.AllocHGlobal(Marshal.SizeOf<float>() * ubpjpz.Count);
                Marshal.Copy(ubpjpz.ToArray(), orrbkn.jcomog(1), native.hrxfjb, ubpjpz.Count);
            }
            else
            {
                native.hrxfjb = IntPtr.Zero;
            }

            // Stored before the struct is written so that DeletePointer can free this float array
            // even if a later step throws.
            nativeSettings = native;

            // Record whether the caller supplied the target so that DeletePointer knows whether
            // the struct memory belongs to this instance.
            pointerProvided = target.HasValue;
            if (target == null)
                target = Marshal.AllocHGlobal(Marshal.SizeOf<orrbhk>(native));

            pointer = target.Value;

            // The struct holds the float array's address, so the returned pointer is usable only
            // until the next GetPointer, DeletePointer or Dispose.
            Marshal.StructureToPtr(native, target.Value, orrbkn.jcomog(1) != 0);
            return target.Value;
        }

        /// <summary>
        /// Frees the Pointer to the unmanaged settings and any other memory allocated in the class
        /// </summary>
        public void DeletePointer()
        {
            FreeNativeMemory();
            // Caller-supplied memory is never freed here; only blocks allocated by GetPointer are.
            if (pointer != IntPtr.Zero && !pointerProvided)
            {
                Marshal.FreeHGlobal(pointer);
            }
            pointer = IntPtr.Zero;
        }

        internal void FreeNativeMemory()
        {
            // A zero hrxfjc means GetPointer has not filled nativeSettings yet, so there is no
            // float array to free.
            if (nativeSettings.hrxfjc == 0)
            {
                return;
            }

            if (nativeSettings.hrxfjb != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(nativeSettings.hrxfjb);
            }

            // Clearing the address makes a second call a no-op instead of freeing the same block
            // twice.
            nativeSettings.hrxfjb = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Option flags passed to native code.
    /// </summary>
    internal struct RenderFlags
    {
        /// <summary>
        /// Fields map to a native struct in declaration order, so adding, removing or reordering
        /// fields changes the layout that native code reads.
        /// </summary>
        internal uint Version;
        internal uint Value01;
        internal int Value02;
        internal nint Value03;
        internal int Value04;
        internal nint Value05;
        internal int Value06;
        internal nint Value07;
        internal int Value08;
        internal nint Value09;
        internal int Value10;
        internal nint Value11;
        internal int Value12;
        internal nint Value13;
        internal int Value14;
        internal int Value15;
        internal int Value16;
        internal nint Value17;
        internal int Value18;
        internal int Value19;
        internal int Value20;
        internal int Value21;
        internal float Value22;
        internal float Value23;
        internal float Value24;
        internal int Value25;
        internal float Value26;
        internal float Value27;
        internal float Value28;
        internal float Value29;
        internal float Value30;
        internal float Value31;
        internal float Value32;
        internal int Value33;
        internal nint Value34;
        internal int Value35;
        internal nint Value36;
        internal int Value37;
        internal nint Value38;
        internal int Value39;
        internal nint Value40;
        internal int Value41;
        internal nint Value42;
        internal int Value43;
        internal nint Value44;
        internal int Value45;
        internal nint Value46;
        internal int Value47;
        internal nint Value48;
        internal int Value49;
        internal nint Value50;
        internal int Value51;
        internal nint Value52;
        internal int Value53;
        internal nint Value54;
        internal int Value55;
        internal nint Value56;
        internal int Value57;
        internal int Value58;
        internal int Value59;
        internal nint Value60;
        internal int Value61;
        internal int Value62;
        internal int Value63;

        /// <summary>
        /// Runs on new RenderFlags(); default(RenderFlags) and array elements skip it and leave
        /// every field zero.
        /// </summary>
        public RenderFlags()
        {
            Version = (uint)orrbkn.jcomog(1);
            Value01 = (uint)orrbkn.jcomog(1);
            Value02 = orrbkn.jcomog(1);
            Value03 = orrbkn.jcomog(1);
            Value04 = orrbkn.jcomog(1);
            Value05 = orrbkn.jcomog(1);
            Value06 = orrbkn.jcomog(1);
            Value07 = orrbkn.jcomog(1);
            Value08 = orrbkn.jcomog(1);
            Value09 = orrbkn.jcomog(1);
            Value10 = orrbkn.jcomog(1);
            Value11 = orrbkn.jcomog(1);
            Value12 = orrbkn.jcomog(1);
            Value13 = orrbkn.jcomog(1);
            Value14 = orrbkn.jcomog(1);
            Value15 = orrbkn.jcomog(1);
            Value16 = orrbkn.jcomog(1);
            Value17 = orrbkn.jcomog(1);
            Value18 = orrbkn.jcomog(1);
            Value19 = orrbkn.jcomog(1);
            Value20 = orrbkn.jcomog(1);
            Value21 = orrbkn.jcomog(1);
            // The float fields use jcomoi, while the integer and pointer fields use jcomog.
            Value22 = orrbkn.jcomoi(0);
            Value23 = orrbkn.jcomoi(0);
            Value24 = orrbkn.jcomoi(0);
            Value25 = orrbkn.jcomog(1);
            Value26 = orrbkn.jcomoi(0);
            Value27 = orrbkn.jcomoi(0);
            Value28 = orrbkn.jcomoi(0);
            Value29 = orrbkn.jcomoi(0);
            Value30 = orrbkn.jcomoi(0);
            Value31 = orrbkn.jcomoi(0);
            Value32 = orrbkn.jcomoi(0);
            Value33 = orrbkn.jcomog(1);
            Value34 = orrbkn.jcomog(1);
            Value35 = orrbkn.jcomog(1);
            Value36 = orrbkn.jcomog(1);
            Value37 = orrbkn.jcomog(1);
            Value38 = orrbkn.jcomog(1);
            Value39 = orrbkn.jcomog(1);
            Value40 = orrbkn.jcomog(1);
            Value41 = orrbkn.jcomog(1);
            Value42 = orrbkn.jcomog(1);
            Value43 = orrbkn.jcomog(1);
            Value44 = orrbkn.jcomog(1);
            Value45 = orrbkn.jcomog(1);
            Value46 = orrbkn.jcomog(1);
            Value47 = orrbkn.jcomog(1);
            Value48 = orrbkn.jcomog(1);
            Value49 = orrbkn.jcomog(1);
            Value50 = orrbkn.jcomog(1);
            Value51 = orrbkn.jcomog(1);
            Value52 = orrbkn.jcomog(1);
            Value53 = orrbkn.jcomog(1);
            Value54 = orrbkn.jcomog(1);
            Value55 = orrbkn.jcomog(1);
            Value56 = orrbkn.jcomog(1);
            Value57 = orrbkn.jcomog(1);
            Value58 = orrbkn.jcomog(1);
            Value59 = orrbkn.jcomog(1);
            Value60 = orrbkn.jcomog(1);
            Value61 = orrbkn.jcomog(1);
            Value62 = orrbkn.jcomog(1);
            Value63 = orrbkn.jcomog(1);
        }
    }
}
