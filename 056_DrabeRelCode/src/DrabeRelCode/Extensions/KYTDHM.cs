/*
 * Wraps a kytdgr font family and exposes its name and per-style metrics. Families are made from a
 * name with kytdgr.ktadog, from a system Font with kytdgr.ktadoh, or through kytdgq lookup. Each
 * metric method asks kytddt.mnqofz for fresh metrics on every call and returns one field: the
 * fields kytdhl.LoadMetrics stores as ascent, descent, em height and line spacing. Several members
 * always throw InvalidOperationException.
 */
using System;
using System.Drawing;
 namespace DrabeRelCode.Extensions
{
    internal sealed class kytdhm
    {
        internal kytdgr betxad;
        private kytdhm(kytdgr family)
        {
            betxad = family;
        }

        internal kytdhm(string name, bool flag)
        {
            betxad = kytdgr.ktadog(name, flag);
        }

        public kytdhm(string name)
        {
            betxad = kytdgr.ktadog(name, kytdkl.bpqynq(2) != 0);
        }

        internal static kytdhm cxnknt(string name, bool flag)
        {
            // Goes through the public constructor, so the kytdgr is built with that constructor's
            // fixed flag value.
            return new kytdhm(name);
        }

        internal static kytdhm cxnknu(string name)
        {
            // Asks kytdgq.swbwgq for an existing family first. When that returns null, it builds
            // one with ktadog and uses whatever kytdgq.swbwgp returns for it.
            kytdgr family = kytdgq.swbwgq(name);
            if (family == null)
            {
                family = kytdgr.ktadog(name, kytdkl.bpqynq(3) != 0);
                family = kytdgq.swbwgp(family);
            }

            return new kytdhm(family);
        }

        public int cxnknv(kytdgb fontStyle)
        {
            return ((kytdej)kytddt.mnqofz(Name, fontStyle)).ekdxnq;
        }

        public int cxnknw(kytdgb fontStyle)
        {
            return ((kytdej)kytddt.mnqofz(Name, fontStyle)).ekdxns;
        }

        public int cxnknx(kytdgb fontStyle)
        {
            return ((kytdej)kytddt.mnqofz(Name, fontStyle)).ekdxog;
        }

        [Obsolete("Use platform API directly.")]
        public static kytdhm[] cxnkny(kytdhu graphics)
        {
            throw new InvalidOperationException(kytdko.bpqyoa("\uFFFF蔑缪素堢鴞嘫", 59348));
        }

        public int cxnknz(kytdgb fontStyle)
        {
            return ((kytdej)kytddt.mnqofz(Name, fontStyle)).ekdxoa;
        }

        public bool cxnkoa(kytdgb fontStyle)
        {
            // Throws InvalidOperationException for every style.
            throw new InvalidOperationException(kytdko.bpqyoa("\uF20E鯳鎚䞐ᑪ噞諁硃䒍㉛翶⨟梽啙릥졃硓", 60329));
        }

        [Obsolete("Use platform API directly.")]
        public static kytdhm[] lyirmy
        {
            get
            {
                throw new InvalidOperationException(kytdko.bpqyoa("\uFFFF貨華娺㤰", 63074));
            }
        }

        public string Name
        {
            get
            {
                return betxad.Name;
            }
        }

        internal static kytdhm cxnkob(Font systemFont)
        {
            return new kytdhm(kytdgr.ktadoh(systemFont.FontFamily));
        }
    }
}
