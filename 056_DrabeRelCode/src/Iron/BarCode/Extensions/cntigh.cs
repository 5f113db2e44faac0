/*
 * Holds a rectangle as four integers (x, y, width, height) and copies it into a sixteen-byte
 * unmanaged struct for Pdfium. A static reader turns such a struct back into a Drawing rectangle
 * in points. The ownership rule matches cntigf: each GetPointer or implicit nint conversion frees
 * the previous block and allocates a new one, and the object frees it on DeletePointer, Dispose or
 * finalization. A pointer obtained from it is therefore valid only while the object lives and is
 * not converted again.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// 矩形结构
    /// </summary>
    internal class cntigh : IMarshalableStruct, IDisposable
    {
        ///<summary>
        ///矩形结构
        ///</summary>
        internal struct uiaebv {
            ///<summary>
            ///矩形结构
            ///</summary>
            internal int ibgjnw;
            ///<summary>
            ///矩形结构
            ///</summary>
            internal int ibgjnx;
            ///<summary>
            ///矩形结构
            ///</summary>
            internal int ibgjny;
            ///<summary>
            ///矩形结构
            ///</summary>
            internal int ibgjnz;
        }

        /// <summary>
        /// The last snapshot copied out; property edits made after GetPointer reach the block only
        /// when GetPointer is called again.
        /// </summary>
        private uiaebv heqloo;
        private int heqlop;

        /// <summary>
        /// 获取或设置矩形的 x 坐标。
        /// </summary>
        public int rlyhoq
        {
            get { return heqlop; }
            set { heqlop = value; }
        }

        private int heqloq;

        /// <summary>
        /// 获取或设置矩形的 y 坐标。
        /// </summary>
        public int rlyhor
        {
            get { return heqloq; }
            set { heqloq = value; }
        }
        private int heqlor;

        /// <summary>
        /// 获取或设置矩形的宽度。
        /// </summary>
        public int rlyhos
        {
            get { return heqlor; }
            set { heqlor = value; }
        }

        private int heqlos;

        /// <summary>
        /// 获取或设置矩形的高度。
        /// </summary>
        public int rlyhot
        {
            get { return heqlos; }
            set { heqlos = value; }
        }
        
        private nint heqlon = IntPtr.Zero;

        /// <summary>
        /// 将 Rectangle 结构转换为 IntPtr
        /// </summary>
        public static implicit operator nint(cntigh rectangle)
        {
            // A null rectangle converts to a zero pointer rather than throwing.
            if (rectangle == null)
            {
                return IntPtr.Zero;
            }

            return rectangle.GetPointer();
        }

        /// <summary>
        /// Leaves all four values at zero.
        /// </summary>
        internal cntigh()
        { }

        internal cntigh(int xwehxb, int xwehxc, int xwehxd, int xwehxe)
        {
            rlyhoq = xwehxb;
            rlyhor = xwehxc;
            rlyhos = xwehxd;
            rlyhot = xwehxe;
        }

        ~cntigh()
        {
            Dispose();
        }

        /// <summary>
        /// 释放非托管内存
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// 将 Rectangle 结构转换为 IntPtr
        /// </summary>
        /// <param name="xwehxb">结构指针</param>
        /// <returns>结构指针</returns>
        public nint GetPointer(nint? xwehxb = null)
        {
            // The previous block is freed first, so each object has at most one live block.
            DeletePointer();

            heqloo = new uiaebv()
            {
                ibgjnw = rlyhoq,
                ibgjnx = rlyhor,
                ibgjny = rlyhos,
                ibgjnz = rlyhot
            };
            
            xwehxb = Marshal.AllocHGlobal(Marshal.SizeOf(heqloo));
            heqlon = xwehxb.Value;

            Marshal.StructureToPtr(heqloo, xwehxb.Value, false);

            return xwehxb.Value;
        }

        /// <summary>
        /// 将非托管内存块转换为 Rect 结构
        /// </summary>
        /// <param name="xwehxb">非托管内存块指针</param>
        /// <returns>非托管内存块指针</returns>
        internal static IronSoftware.Drawing.Rectangle fpgnrr(nint xwehxb)
        {
            var heigdo = Marshal.PtrToStructure<uiaebv>(xwehxb);
            // Values are taken as points, the same unit cntigg converts to before it builds a
            // cntigh.
            return new IronSoftware.Drawing.Rectangle(heigdo.ibgjnw, heigdo.ibgjnx, heigdo.ibgjny, heigdo.ibgjnz, IronSoftware.Drawing.MeasurementUnits.Point);
        }

        public void DeletePointer()
        {
            if (heqlon != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(heqlon);
            }

            // Reset even when nothing was freed, so Dispose and the finalizer can both run this
            // without freeing twice.
            heqlon = IntPtr.Zero;
        }
    }
}
