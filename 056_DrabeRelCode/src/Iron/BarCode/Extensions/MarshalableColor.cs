using System;
using System.Runtime.InteropServices;
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions {
/// <summary>
    /// Helper class to marshal an IronSoftware.Drawing.Color to and from another structure for exchanging with native code.
    /// </summary>
    internal class MarshalableColor : IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Defines implicit conversion from <see cref="MarshalableColor"/> to nint.
        /// </summary>
        /// <param name="color">The <see cref="MarshalableColor"/> to convert.</param>
        public static implicit operator nint(MarshalableColor? color) {
            // A null color becomes a null pointer, so native code receives "no color".
            if (color == null) {
                return IntPtr.Zero;
            }

            // Each conversion allocates a new buffer and frees the previous one, so an earlier
            // pointer becomes invalid.
            return color.GetPointer();
        }

        /// <summary>
        /// Low-level structure for exchanging with native code.
        /// </summary>
#pragma warning disable CS0649
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct NativeColor
        {
            public byte R;
            public byte G;
            public byte B;
            public byte A;
        }

        /// <summary>
        /// Gets or sets the R component
        /// </summary>
        public byte Red {
            get => red;
            set => red = value;
        }

        /// <summary>
        /// Gets or sets the G component
        /// </summary>
        public byte Green {
            get => green;
            set => green = value;
        }

        /// <summary>
        /// Gets or sets the B component
        /// </summary>
        public byte Blue {
            get => blue;
            set => blue = value;
        }

        /// <summary>
        /// Gets or sets the A component
        /// </summary>
        public byte Alpha {
            get => alpha;
            set => alpha = value;
        }

        private byte red;
        private byte green;
        private byte blue;
        private byte alpha;

        /// <summary>
        /// Pointer to buffer allocation.
        /// </summary>
        private IntPtr pointer = IntPtr.Zero;

        /// <summary>
        /// Placeholder to keep the unmanaged struct somewhere.
        /// </summary>
        private NativeColor nativeColor;

        /// <summary>
        /// Initializes a new <see cref="MarshalableColor"/>.
        /// </summary>
        internal MarshalableColor()
        {
            Red = (byte)orrbkn.jcomog(1);
            Green = (byte)orrbkn.jcomog(1);
            Blue = (byte)orrbkn.jcomog(1);
            Alpha = (byte)orrbkn.jcomog(19);
        }

        /// <summary>
        /// Initializes a new <see cref="MarshalableColor"/> instance with the specified structural information.
        /// </summary>
        /// <param name="r">The R component.</param>
        /// <param name="g">The G component.</param>
        /// <param name="b">The B component.</param>
        /// <param name="a">The A component.</param>
        internal MarshalableColor(byte r,byte g,byte b,byte a)
        {
            Red = r;
            Green = g;
            Blue = b;
            Alpha = a;
        }

        /// <summary>
        /// Frees all memory allocated by this <see cref="MarshalableColor"/>.
        /// </summary>
        ~MarshalableColor()
        {
            Dispose();
        }

        /// <summary>
        /// Frees all memory allocated by this <see cref="MarshalableColor"/>.
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Creates and exposes a pointer to unmanaged memory for a structure version of the class
        /// </summary>
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            // The old buffer is freed first, so only one allocation is live per instance.
            DeletePointer();
            nativeColor = new NativeColor
            {
                R = Red,
                G = Green,
                B = Blue,
                A = Alpha
            };
            // The buffer is freed by Dispose or the finalizer, so native code must not keep the
            // pointer after either runs.
            pointer = Marshal.AllocHGlobal(Marshal.SizeOf(nativeColor));
            this.pointer = pointer.Value;
            Marshal.StructureToPtr(nativeColor, pointer.Value, false);
            return pointer.Value;
        }

        internal static Color FromPointer(nint pointer) {
            var nativeStruct = Marshal.PtrToStructure<NativeColor>(pointer);
            // Native order is R, G, B, A, but Color takes alpha first.
            return new Color(nativeStruct.A, nativeStruct.R, nativeStruct.G, nativeStruct.B);
        }

        /// <summary>
        /// Deletes the memory allocated by this <see cref="MarshalableColor"/>.
        /// </summary>
        public void DeletePointer()
        {
            // Resetting the field to zero makes repeated calls harmless.
            if (pointer != IntPtr.Zero)
                Marshal.FreeHGlobal(pointer);
            pointer = IntPtr.Zero;
        }
    }
}
