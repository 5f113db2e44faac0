/*
 * A value struct of integers, doubles, floats and two native pointers whose parameterless
 * constructor gives each field a starting value. Most values come from orrbkn lookups (jcomog for
 * integers, jcomoj for doubles, jcomoi for floats); the two pointers start as IntPtr.Zero and
 * gitnyl as -1.
 */
#region using

using System;
using IronSoftware.Logger;

#endregion

namespace Iron.BarCode.Extensions {
    internal struct orrbfq {
        /// <summary>
        /// C# structs default to sequential layout, so if this struct is marshaled, the declaration
        /// order defines its native layout; reordering or inserting fields changes it.
        /// </summary>
        internal uint gitnxi;
        
        internal uint gitnxj;
        
        internal double gitnxk;
        
        internal double gitnxl;
        
        internal double gitnxm;
        
        internal double gitnxn;
        
        internal double gitnxo;

        internal double gitnxp;
        
        internal double gitnxq;
        
        internal double gitnxr;
        
        internal double gitnxs;
        
        internal double gitnxt;
        
        internal double gitnxu;
        
        internal double gitnxv;
        
        internal double gitnxw;
        
        internal double gitnxx;
        
        internal uint gitnxy;
        
        internal uint gitnxz;
        
        internal uint gitnya;
        
        internal uint gitnyb;
        
        internal int gitnyc;
        
        internal uint gitnyd;
        
        internal uint gitnye;
        
        internal uint gitnyf;
        
        internal uint gitnyg;
        
        internal int gitnyh;
        
        internal int gitnyi;
        
        internal IntPtr gitnyj;
        
        internal int gitnyk;
        
        internal int gitnyl;
        
        internal float gitnym;
        
        internal int gitnyn;
        
        internal int gitnyo;
        
        internal int gitnyp;
        
        internal IntPtr gitnyq;
        
        internal float gitnyr;

        /// <summary>Constructor which sets basic struct properties</summary>
        public orrbfq() {
            // Only an explicit `new orrbfq()` runs this constructor; `default(orrbfq)`, array
            // elements and uninitialised fields skip it and leave every field zero.
            gitnxi        = (uint)orrbkn.jcomog(1);
            gitnxj       = (uint)orrbkn.jcomog(1);
            gitnxk           = orrbkn.jcomoj(8);
            gitnxl           = orrbkn.jcomoj(8);
            gitnxm          = orrbkn.jcomoj(8);
            gitnxn          = orrbkn.jcomoj(8);
            // gitnxo and gitnxp take jcomoj(0), while the doubles around them take jcomoj(8).
            gitnxo        = orrbkn.jcomoj(0);
            gitnxp        = orrbkn.jcomoj(0);
            gitnxq         = orrbkn.jcomoj(8);
            gitnxr        = orrbkn.jcomoj(8);
            gitnxs          = orrbkn.jcomoj(8);
            gitnxt       = orrbkn.jcomoj(8);
            gitnxu          = orrbkn.jcomoj(8);
            gitnxv          = orrbkn.jcomoj(8);
            gitnxw          = orrbkn.jcomoj(8);
            gitnxx          = orrbkn.jcomoj(8);
            gitnxy          = (uint)orrbkn.jcomog(1);
            gitnxz      = (uint)orrbkn.jcomog(1);
            gitnya   = (uint)orrbkn.jcomog(1);
            // gitnyb and gitnyg take jcomog(19), while the other unsigned fields take jcomog(1).
            gitnyb  = (uint)orrbkn.jcomog(19);
            gitnyc   = orrbkn.jcomog(1);
            gitnyd       = (uint)orrbkn.jcomog(1);
            gitnye = (uint)orrbkn.jcomog(1);
            gitnyf = (uint)orrbkn.jcomog(1);
            gitnyg        = (uint)orrbkn.jcomog(19);
            gitnyh     = orrbkn.jcomog(1);
            gitnyi       = orrbkn.jcomog(1);
            // No native buffer is attached until a caller assigns one.
            gitnyj = IntPtr.Zero;
            gitnyk       = orrbkn.jcomog(2);
            // A literal -1 is used here rather than an orrbkn lookup.
            gitnyl        = -1;
            gitnym      = orrbkn.jcomoi(7);
            gitnyn      = orrbkn.jcomog(1);
            gitnyo = orrbkn.jcomog(1);
            gitnyp       = orrbkn.jcomog(1);
            // The second pointer also starts unset.
            gitnyq   = IntPtr.Zero;
            gitnyr        = orrbkn.jcomoi(0);
        }
    }
}
