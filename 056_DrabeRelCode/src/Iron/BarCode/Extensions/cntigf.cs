/*
 * Wraps an RGBA color as a four-byte unmanaged struct that can be passed by pointer to Pdfium, and
 * reads such a struct back as a Drawing color. GetPointer, also reached through the implicit nint
 * conversion, frees any block this object allocated earlier. It then copies the current byte
 * properties into a new block and returns it. That pointer stays valid only until the next
 * GetPointer, DeletePointer, Dispose or finalization, so the caller must keep the object alive and
 * not convert it again while the pointer is in use.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// 颜色结构
    /// </summary>
    internal class cntigf : IMarshalableStruct, IDisposable
    {
        ///<summary>
        ///颜色结构
        ///</summary>
        private struct ibajjc
        {
            /// <summary>
            /// The field order red, green, blue, alpha is the unmanaged byte layout, and wchmsz
            /// reads it back in the same order.
            /// </summary>
            internal byte gkdwcr;
            internal byte gkdwcs;
            internal byte gkdwct;
            internal byte gkdwcu;
        }
        /// <summary>
        /// Holds the last snapshot copied out. Property changes made after GetPointer reach
        /// unmanaged memory only on the next GetPointer.
        /// </summary>
        private ibajjc omwiym;
        private byte omwiyn;
        /// <summary>
        /// 获取或设置红色组件
        /// </summary>
        public byte cfeijr
        {
            get { return omwiyn; }
            set { omwiyn = value; }
        }
        private byte omwiyo;
        /// <summary>
        /// 获取或设置绿色组件。
        /// </summary>
        public byte cfeijs
        {
            get { return omwiyo; }
            set { omwiyo = value; }
        }
        private byte omwiyp;
        /// <summary>
        /// 获取或设置蓝色组件
        /// </summary>
        public byte cfeijt
        {
            get { return omwiyp; }
            set { omwiyp = value; }
        }
        private byte omwiyq;
        /// <summary>
        /// 获取或设置颜色的 Alpha 组件
        /// </summary>
        public byte cfeiju
        {
            get { return omwiyq; }
            set { omwiyq = value; }
        }

        private nint omwiyl = IntPtr.Zero;

        /// <summary>
        /// 将 Color 结构转换为 IntPtr
        /// </summary>
        public static implicit operator nint(cntigf color)
        {
            if (color == null)
            {
                return IntPtr.Zero;
            }

            return color.GetPointer();
        }

        internal cntigf()
        {
            cfeijr = 0;
            cfeijs = 0;
            cfeijt = 0;
            // Default color is black, with an alpha taken from cntiik.
            cfeiju = (byte)cntiik.hvdwhi(19);
        }

        internal cntigf(byte xwehxb, byte xwehxc, byte xwehxd, byte xwehxe)
        {
            cfeijr = xwehxb;
            cfeijs = xwehxc;
            cfeijt = xwehxd;
            cfeiju = xwehxe;
        }

        ~cntigf()
        {
            // The finalizer frees any block still held, so an undisposed color does not keep it.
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
        /// 将 颜色 结构转换为 IntPtr
        /// </summary>
        /// <param name="xwehxb">结构指针</param>
        /// <returns>结构指针</returns>
        public nint GetPointer(nint? xwehxb = null)
        {
            DeletePointer();

            omwiym = new ibajjc
            {
                gkdwcr = cfeijr,
                gkdwcs = cfeijs,
                gkdwct = cfeijt,
                gkdwcu = cfeiju
            };

            xwehxb = Marshal.AllocHGlobal(Marshal.SizeOf(omwiym));
            omwiyl = xwehxb.Value;

            Marshal.StructureToPtr(omwiym, xwehxb.Value, false);

            return xwehxb.Value;
        }

        /// <summary>
        /// 通过非托管内存块获取颜色
        /// </summary>
        /// <param name="xwehxb">非托管内存块指针</param>
        /// <returns>IColor</returns>
        internal static IronSoftware.Drawing.Color wchmsz(nint xwehxb)
        {
            var heigdo = Marshal.PtrToStructure<ibajjc>(xwehxb);
            // Drawing's Color constructor takes alpha first, so the struct's last byte is passed
            // first.
            return new IronSoftware.Drawing.Color(heigdo.gkdwcu, heigdo.gkdwcr, heigdo.gkdwcs, heigdo.gkdwct);
        }

        public void DeletePointer()
        {
            if (omwiyl != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(omwiyl);
            }
            
            // Resetting to zero means a later call frees nothing, so Dispose and the finalizer can
            // both run it.
            omwiyl = IntPtr.Zero;
        }
    }
}
