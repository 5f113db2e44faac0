using System;
using System.Runtime.InteropServices;
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions {
/// <summary>
    /// Helper class to marshal an IronSoftware.Drawing.Rectangle to and from another structure for exchanging with native code.
    /// </summary>
    internal class MarshalableRectangle : IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Defines implicit conversion from <see cref="MarshalableRectangle"/> to nint.
        /// </summary>
        /// <param name="rectangle">The <see cref="MarshalableRectangle"/> to convert.</param>
        public static implicit operator IntPtr(MarshalableRectangle? rectangle) {
            // A null rectangle becomes a null pointer for native code.
            if (rectangle == null) {
                return IntPtr.Zero;
            }

            // Each conversion frees the previous buffer, so only the most recent pointer is valid.
            return rectangle.GetPointer();
        }

        /// <summary>
        /// Low-level structure for exchanging with native code.
        /// </summary>
#pragma warning disable CS0649
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct NativeRectangle
        {
            internal int X;
            internal int Y;
            internal int Width;
            internal int Height;
        }
#pragma warning restore CS0649

        /// <summary>
        /// Gets or sets the X component
        /// </summary>
        public int X {
            get => x;
            set => x = value;
        }

        /// <summary>
        /// Gets or sets the Y component
        /// </summary>
        public int Y {
            get => y;
            set => y = value;
        }

        /// <summary>
        /// Gets or sets the Width component
        /// </summary>
        public int Width {
            get => width;
            set => width = value;
        }

        /// <summary>
        /// Gets or sets the Height component
        /// </summary>
        public int Height {
            get => height;
            set => height = value;
        }

        private int x;
        private int y;
        private int width;
        private int height;

        /// <summary>
        /// Initializes a new <see cref="MarshalableRectangle"/>.
        /// </summary>
        internal MarshalableRectangle()
        { }

        /// <summary>
        /// Initializes a new <see cref="MarshalableRectangle"/> instance with the specified structural information.
        /// </summary>
        /// <param name="x">The x component.</param>
        /// <param name="y">The y component.</param>
        /// <param name="width">The width component.</param>
        /// <param name="height">The height component.</param>
        internal MarshalableRectangle(int x,int y,int width,int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Frees all memory allocated by this <see cref="MarshalableRectangle"/>.
        /// </summary>
        ~MarshalableRectangle()
        {
            Dispose();
        }

        /// <summary>
        /// Frees all memory allocated by this <see cref="MarshalableRectangle"/>.
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pointer to buffer allocation.
        /// </summary>
        private IntPtr pointer = IntPtr.Zero;

        /// <summary>
        /// Placeholder to keep the unmanaged struct somewhere.
        /// </summary>
        private NativeRectangle nativeRectangle;

        /// <summary>
        /// Creates and exposes a pointer to unmanaged memory for a structure version of the class
        /// </summary>
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            // The previous allocation is released before a new one is made, so repeated calls do
            // not leak.
            DeletePointer();
            nativeRectangle = new NativeRectangle
            {
                X = X,
                Y = Y,
                Width = Width,
                Height = Height
            };
            // The pointer stays valid until the next GetPointer, DeletePointer, Dispose or
            // finalization.
            pointer = Marshal.AllocHGlobal(Marshal.SizeOf(nativeRectangle));
            this.pointer = pointer.Value;
            Marshal.StructureToPtr(nativeRectangle, pointer.Value, false);
            return pointer.Value;
        }

        internal static Rectangle FromPointer(IntPtr pointer) {
            var nativeStruct = Marshal.PtrToStructure<NativeRectangle>(pointer);
            // Values read back from native code are treated as pixels.
            return new Rectangle(nativeStruct.X, nativeStruct.Y, nativeStruct.Width, nativeStruct.Height, MeasurementUnits.Pixels);
        }

        /// <summary>
        /// Deletes the memory allocated by this <see cref="MarshalableRectangle"/>.
        /// </summary>
        public void DeletePointer()
        {
            // Setting the field to zero afterwards means a second call frees nothing twice.
            if (pointer != IntPtr.Zero)
                Marshal.FreeHGlobal(pointer);
            pointer = IntPtr.Zero;
        }
    }
}
