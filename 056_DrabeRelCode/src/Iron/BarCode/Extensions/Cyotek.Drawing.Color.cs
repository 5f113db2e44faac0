/*
 * Holds an RGBA colour as a four-byte sequential struct and passes it to native code through
 * unmanaged memory. GetPointer copies the current channel values into a newly allocated HGlobal
 * buffer. The instance keeps that one buffer until the next GetPointer call, Dispose or the
 * finalizer frees it. FromPointer goes the other way, reading the same layout back into an
 * IronSoftware.Drawing Color.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    [StructLayout(LayoutKind.Sequential)]
    internal class CtkColor : IronSoftware.Pdfium.IMarshalableStruct, IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct _CtkColor
        {
            public byte R;
            public byte G;
            public byte B;
            public byte A;
        }
        private _CtkColor m_define;
        public byte Red
        {
            get { return m_define.R; }
            set { m_define.R = value; }
        }
        public byte Green
        {
            get { return m_define.G; }
            set { m_define.G = value; }
        }
        public byte Blue
        {
            get { return m_define.B; }
            set { m_define.B = value; }
        }
        public byte Alpha
        {
            get { return m_define.A; }
            set { m_define.A = value; }
        }
        /// <summary>
        /// A null colour converts to IntPtr.Zero. Otherwise each conversion allocates a new buffer
        /// and frees the one from any earlier conversion, so only the latest pointer from an
        /// instance stays valid.
        /// </summary>
        public static implicit operator IntPtr(CtkColor color)
        {
            return color?.GetPointer() ?? IntPtr.Zero;
        }
        /// <summary>
        /// Defaults to channel values 1, 1, 1 with alpha 255, which is fully opaque.
        /// </summary>
        internal CtkColor()
        {
          
            Red = (byte)(1);
            Green = (byte)(1);
            Blue = (byte)(1);
            Alpha = (byte)(255);
        }

        internal CtkColor(byte red, byte green, byte blue, byte alpha)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
        }
        private IntPtr _pointer = IntPtr.Zero;
        ~CtkColor()
        {
            Dispose();
        }
        public void Dispose()
        {
            DeletePointer();
            GC.SuppressFinalize(this);
        }
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            // Freeing first keeps at most one buffer per instance. The copy is a snapshot, so
            // later property changes do not reach native code until GetPointer runs again.
            DeletePointer();
            _CtkColor item = m_define;
            pointer = Marshal.AllocHGlobal(Marshal.SizeOf(item));
            _pointer = pointer.Value;
            Marshal.StructureToPtr(item, pointer.Value, true);
            return pointer.Value;
        }

        internal static Color FromPointer(IntPtr pointer)
        {
            _CtkColor value = Marshal.PtrToStructure<_CtkColor>(pointer);
            // The source buffer is only read and never freed here. Color takes alpha first, so the
            // bytes stored as R, G, B, A are passed as A, R, G, B.
            return new Color(value.A, value.R, value.G, value.B);
        }

        public void DeletePointer()
        {
            if (_pointer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._pointer);
            }
            _pointer = IntPtr.Zero;
        }
    }
}
