/*
 * Sequential-layout struct that mirrors a native character record with its object number, string
 * length and pointer, tight and loose bounds and angle. Its last field is an ownership flag that
 * mkouqo reads to decide who frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct mkouqn
    {
        internal uint imcxfv;

        internal int imcxfw;

        internal IntPtr imcxfx = IntPtr.Zero;

        internal double imcxfy;

        internal double imcxfz;

        internal double imcxga;

        internal double imcxgb;

        internal double imcxgc = 0;

        internal double imcxgd = 0;

        internal double imcxge = 0;

        internal double imcxgf = 0;

        internal double imcxgg = 0;

        /// <summary>
        /// 1 means mkouqo allocated this memory; 0 means the native side did.
        /// </summary>
        internal int imcxgh = 1;

        public mkouqn() { }
    }
}
