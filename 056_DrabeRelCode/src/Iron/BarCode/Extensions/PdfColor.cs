/*
 * Holds an RGBA color as four byte properties and copies it into unmanaged memory as a native
 * struct so Pdfium calls can take a pointer to it. Each GetPointer call frees the object's
 * previous buffer before allocating a new one, so only the latest pointer stays valid.
 * DeletePointer, Dispose and the finalizer release that buffer.
 */
namespace Iron.BarCode.Extensions
{
    using IronSoftware.Pdfium;
    using System.Runtime.InteropServices;
    using System;

    internal class PdfColor : IronSoftware.Pdfium.IMarshalableStruct, System.IDisposable
    {
        /// <summary>
        /// Field order R, G, B, A sets the byte sequence that StructureToPtr writes into the
        /// buffer.
        /// </summary>
        internal struct NativeColor
        {
            internal byte R;
            internal byte G;
            internal byte B;
            internal byte A;
        }

        private PdfColor.NativeColor _nativeColor = default(PdfColor.NativeColor);

        /// <summary>
        /// Address of the buffer currently owned by this object, or zero when none is held.
        /// </summary>
        private nint _pointer = System.IntPtr.Zero;

        private byte _red = 0;

        private byte _green = 0;

        private byte _blue = 0;

        private byte _alpha = 0;

        public byte Red
        {
            get
            {
                return _red;
            }
            set
            {
                _red = value;
            }
        }
        public byte Green
        {
            get
            {
                return _green;
            }
            set
            {
                _green = value;
            }
        }
        public byte Blue
        {
            get
            {
                return _blue;
            }
            set
            {
                _blue = value;
            }
        }
        public byte Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                _alpha = value;
            }
        }

        public PdfColor()
        {
            Red = 0;
            Green = 0;
            Blue = 0;
            // New instances are opaque black: all channels 0, alpha 255.
            Alpha = byte.MaxValue;
        }

        /// <summary>
        /// Every conversion allocates afresh and frees the buffer from any earlier conversion of
        /// the same object, so an earlier converted value must not be used afterward.
        /// </summary>
        public static implicit operator nint(PdfColor settings)
        {
            return settings.GetPointer(default(nint?));
        }

        ~PdfColor()
        {
            Dispose();
        }

        public void Dispose()
        {
            DeletePointer();
            // The buffer is already freed here, so the finalizer has nothing left to do.
            System.GC.SuppressFinalize(this);
        }

        public nint GetPointer(nint? pointer = default(nint?))
        {
            // Freeing first keeps at most one buffer alive per object; the pointer argument is
            // overwritten below and never read.
            DeletePointer();
            PdfColor.NativeColor nativeColor = default(PdfColor.NativeColor);
            nativeColor.R = Red;
            nativeColor.G = Green;
            nativeColor.B = Blue;
            nativeColor.A = Alpha;
            _nativeColor = nativeColor;
            pointer = Marshal.AllocHGlobal(Marshal.SizeOf(_nativeColor));
            _pointer = pointer.Value;
            // fDeleteOld is false because the freshly allocated memory holds no earlier structure
            // to clean up.
            Marshal.StructureToPtr(_nativeColor, pointer.Value, fDeleteOld: false);
            return pointer.Value;
        }
        public void DeletePointer()
        {
            if (_pointer != System.IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_pointer);
            }
            // Resetting to zero makes a second call a no-op instead of a double free.
            _pointer = System.IntPtr.Zero;
        }
    }
}
