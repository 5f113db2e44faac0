/*
 * Holds a fixed set of native-style values: two unsigned integers, a signed integer and a pointer,
 * then groups of doubles and integers. Its only behaviour is a parameterless constructor that sets
 * every field to zero or a null pointer, except wsqxny, which starts at 1.
 */
using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Contains PDFium specific form data used to construct textboxes, checkboxes and similar.
    /// </summary>
    internal struct orrbfl
    {
        /// <summary>
        /// Structs use sequential layout by default, so the declaration order here fixes the
        /// marshaled layout; reordering or inserting fields changes every later offset.
        /// </summary>
        internal uint wsqxmz;
        internal uint wsqxna;
        internal int wsqxnb;
        internal IntPtr wsqxnc;

        internal double wsqxnd;
        internal double wsqxne;
        internal double wsqxnf;
        internal double wsqxng;
        internal double wsqxnh;
        internal double wsqxni;
        internal double wsqxnj;
        internal double wsqxnk;
        internal double wsqxnl;

        internal double wsqxnm;
        internal double wsqxnn;
        internal double wsqxno;

        internal double wsqxnp;
        internal double wsqxnq;
        internal double wsqxnr;

        internal int wsqxns;
        internal int wsqxnt;
        internal int wsqxnu;
        internal int wsqxnv;
        internal int wsqxnw;
        internal int wsqxnx;
        internal int wsqxny;

        internal double wsqxnz;
        internal double wsqxoa;
        internal double wsqxob;
        internal double wsqxoc;
        internal double wsqxod;

        /// <summary>
        /// Only an explicit new orrbfl() runs this constructor; default(orrbfl), array elements and
        /// uninitialized fields skip it and leave wsqxny at 0 instead of 1.
        /// </summary>
        public orrbfl()
        {
            // initialize defaults
            this.wsqxns = 0;
            this.wsqxnt = 0;
            this.wsqxnu = 0;
            this.wsqxnv = 0;
            this.wsqxnw = 0;

            this.wsqxmz = 0;
            this.wsqxna = 0;
            this.wsqxnb = 0;
            this.wsqxnc = IntPtr.Zero;

            this.wsqxnd = default;
            this.wsqxne = default;
            this.wsqxnf = default;
            this.wsqxng = default;

            this.wsqxnh = 0.0f;
            this.wsqxni = 0.0f;
            this.wsqxnj = 0.0f;
            this.wsqxnk = 0.0f;
            this.wsqxnl = 0.0f;
            this.wsqxnz = 0.0f;
            this.wsqxoa = 0.0f;
            this.wsqxob = 0.0f;
            this.wsqxoc = 0.0f;
            this.wsqxod = 0.0f;
            this.wsqxnm = 0f;
            this.wsqxnn = 0f;
            this.wsqxno = 0f;
            this.wsqxnp = 0f;
            this.wsqxnq = 0f;
            this.wsqxnr = 0f;
            // The only non-zero default.
            this.wsqxny = 1;
            this.wsqxnx = 0;
        }
    }
}
