using System;
using System.Runtime.InteropServices;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{

    [StructLayout(LayoutKind.Sequential)]

    internal struct orrbft
    {
        internal uint lujyuz;
        internal uint lujyva;
        internal int lujyvb;
        internal int lujyvc;
        internal IntPtr lujyvd;
        internal double lujyve;
        internal double lujyvf;
        internal double lujyvg;
        internal double lujyvh;
        internal double lujyvi;
        internal double lujyvj;
        internal double lujyvk;
        internal double lujyvl;
        internal double lujyvm;
        internal double lujyvn;
        internal double lujyvo;
        internal int lujyvp;
        internal double lujyvq;
        internal double lujyvr;
        internal double lujyvs;
        internal double lujyvt;
        internal double lujyvu;
        internal double lujyvv;
        internal uint lujyvw;
        internal uint lujyvx;
        internal uint lujyvy;
        internal uint lujyvz;
        internal uint lujywa;
        internal uint lujywb;
        internal uint lujywc;
        internal uint lujywd;
        internal int lujywe;
        internal float lujywf;
        internal IntPtr lujywg;
        internal int lujywh;
        internal int lujywi;
        public orrbft() {
            lujyuz = ((uint)(orrbkn.jcomog(1)));
            lujyva = ((uint)(orrbkn.jcomog(1)));
            lujyvb = orrbkn.jcomog(1);
            lujyvc = orrbkn.jcomog(1);
            lujyvd = System.IntPtr.Zero;
            lujyve = orrbkn.jcomoj(8);
            lujyvf = orrbkn.jcomoj(8);
            lujyvg = orrbkn.jcomoj(8);
            lujyvh = orrbkn.jcomoj(8);
            lujyvi = orrbkn.jcomoj(0);
            lujyvj = orrbkn.jcomoj(0);
            lujyvk = orrbkn.jcomoj(8);
            lujyvl = orrbkn.jcomoj(8);
            lujyvm = orrbkn.jcomoj(8);
            lujyvn = orrbkn.jcomoj(8);
            lujyvo = orrbkn.jcomoj(8);
            lujyvp = orrbkn.jcomog(1);
            lujyvq = orrbkn.jcomoj(8);
            lujyvr = orrbkn.jcomoj(8);
            lujyvs = orrbkn.jcomoj(8);
            lujyvt = orrbkn.jcomoj(8);
            lujyvu = orrbkn.jcomoj(8);
            lujyvv = orrbkn.jcomoj(8);
            lujyvw = ((uint)(orrbkn.jcomog(1)));
            lujyvx = ((uint)(orrbkn.jcomog(1)));
            lujyvy = ((uint)(orrbkn.jcomog(1)));
            lujyvz = ((uint)(orrbkn.jcomog(19)));
            lujywa = ((uint)(orrbkn.jcomog(1)));
            lujywb = ((uint)(orrbkn.jcomog(1)));
            lujywc = ((uint)(orrbkn.jcomog(1)));
            lujywd = ((uint)(orrbkn.jcomog(19)));
            lujywe = orrbkn.jcomog(1);
            lujywf = orrbkn.jcomoi(18);
            lujywg = System.IntPtr.Zero;
            lujywh = orrbkn.jcomog(2);
            lujywi = (-1);
        }
    }
}
