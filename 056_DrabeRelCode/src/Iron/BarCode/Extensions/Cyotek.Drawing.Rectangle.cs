/*
 * Holds an integer rectangle as a sequential struct of X, Y, Width and Height and passes it to
 * native code through unmanaged memory. GetPointer snapshots the current values into a new HGlobal
 * buffer and frees the instance's previous one. That buffer lives until the next GetPointer,
 * Dispose or finalization. FromPointer reads the same four-int layout back into an
 * IronSoftware.Drawing Rectangle without freeing the source memory.
 */
using IronSoftware.Pdfium;
using IronSoftware.Drawing;
using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    [StructLayout(LayoutKind.Sequential)]
    internal class CtkRectangle : IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// The layout is four 32-bit ints in declaration order, 16 bytes in total, and native code
        /// must match it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct _CtkRectangle
        {
            internal int X;
            internal int Y;
            internal int Width;
            internal int Height;
        }
        private _CtkRectangle m_define;
        public int X
        {
            get { return m_define.X; }
            set { m_define.X = value; }
        }
        public int Y
        {
            get { return m_define.Y; }
            set { m_define.Y = value; }
        }
        public int Width
        {
            get { return m_define.Width; }
            set { m_define.Width = value; }
        }
        public int Height
        {
            get { return m_define.Height; }
            set { m_define.Height = value; }
        }
        /// <summary>
        /// A null rectangle gives IntPtr.Zero. Each conversion replaces and frees any buffer left
        /// by an earlier call on the same instance.
        /// </summary>
        public static implicit operator IntPtr(CtkRectangle rectangle)
        {
            return rectangle?.GetPointer() ?? IntPtr.Zero;
        }
        /// <summary>
        /// Leaves every field at zero.
        /// </summary>
        internal CtkRectangle()
        {
        }

        internal CtkRectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
        private IntPtr _pointer = IntPtr.Zero;
        ~CtkRectangle()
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
            DeletePointer();
            _CtkRectangle item = m_define;
            pointer = Marshal.AllocHGlobal(Marshal.SizeOf(item));
            _pointer = pointer.Value;
            Marshal.StructureToPtr(item, pointer.Value, true);
            return pointer.Value;
        }

        internal static Rectangle FromPointer(IntPtr pointer)
        {
            _CtkRectangle value = Marshal.PtrToStructure<_CtkRectangle>(pointer);
            return new Rectangle(value.X, value.Y, value.Width, value.Height);
        }

        public void DeletePointer()
        {
            if (_pointer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._pointer);
            }
            // Resetting to zero lets Dispose, the finalizer and GetPointer all call this
            // repeatedly without freeing the same buffer twice.
            _pointer = IntPtr.Zero;
        }
    }
}
