/*
 * Holds numeric fields and two pointers laid out in declaration order, with a parameterless
 * constructor that gives some of them nonzero starting values.
 */
using System;
using Newtonsoft.Json;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    internal struct aieuso
    {
        /// <summary>
        /// Only new aieuso() runs this; default(aieuso) and array elements stay all zero. Here
        /// vghryq, vghryr and vghrzl start at 1, vghrzd and vghrzh at 255, vghrzj at 12, every
        /// other field at zero.
        /// </summary>
        public aieuso()
        {
            vghryi = 0;
            vghryj = 0;
            vghryk = 0;
            vghryl = IntPtr.Zero;
            vghrym = 0;
            vghryn = 0;
            vghryo = 0;
            vghryp = 0;
            vghryq = 1;
            vghryr = 1;
            vghrys = 0;
            vghryt = 0;
            vghryu = 0;
            vghryv = 0;
            vghryw = 0;
            vghryx = 0;
            vghryy = 0;
            vghryz = 0;
            vghrza = 0;
            vghrzb = 0;
            vghrzc = 0;
            vghrzd = 255;
            vghrze = 0;
            vghrzf = 0;
            vghrzg = 0;
            vghrzh = 255;
            vghrzi = 0;
            vghrzj = 12;
            vghrzk = IntPtr.Zero;
            vghrzl = 1;
        }
        /// <summary>
        /// Field order and types fix the marshalled layout, so reordering or retyping a field
        /// changes what native code reads.
        /// </summary>
        internal uint vghryi;
        internal uint vghryj;
        internal int vghryk;
        internal IntPtr vghryl;
        internal double vghrym;
        internal double vghryn;
        internal double vghryo;
        internal double vghryp;
        internal double vghryq;
        internal double vghryr;
        internal double vghrys;
        internal double vghryt;
        internal double vghryu;
        internal double vghryv;
        internal double vghryw;
        internal double vghryx;
        internal double vghryy;
        internal double vghryz;
        internal uint vghrza;
        internal uint vghrzb;
        internal uint vghrzc;
        internal uint vghrzd;
        internal uint vghrze;
        internal uint vghrzf;
        internal uint vghrzg;
        internal uint vghrzh;
        internal int vghrzi;
        internal float vghrzj;
        internal IntPtr vghrzk;
        internal int vghrzl;
    }
}
