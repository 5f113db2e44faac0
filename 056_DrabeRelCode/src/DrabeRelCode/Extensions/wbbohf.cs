/*
 * Keeps a large set of COM-visible state fields and exposes two read-only properties computed from
 * them. One property is a flag test that uses masks returned by wbbqdx.ivdtqr. The other builds a
 * text summary of the state, taking each format string from wbbqea.ivdtrb by numeric id.
 * AutoDispatch lets COM clients reach the public members through late binding.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DrabeRelCode.Extensions
{
    [Guid("ebc25cf6-9120-4283-b972-0e5520d00004")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    internal sealed partial class wbbohf
    {
        private short jcnjuw;
        private short jcnjux;
        private int jcnjuy;
        private short jcnjuz;
        private short jcnjva;
        private short jcnjvb;
        private wbbogv jcnjvc;
        private wbbohj jcnjvd;
        private wbbogn jcnjve;
        private Encoding jcnjvf;
        private Encoding jcnjvg;
        private wbbohl jcnjvh;
        private wbbohc jcnjvi;
        private wbbohc jcnjvj;
        private wbbogz jcnjvk;
        private wbbogz jcnjvl;
        private short jcnjvm;
        internal DateTime jcnjvn;
        private bool jcnjvo;
        private DateTime jcnjvp;
        private DateTime jcnjvq;
        private DateTime jcnjvr;
        private bool jcnjvs;
        private bool jcnjvt;
        private bool jcnjvu;
        private bool jcnjvv;
        internal string jcnjvw;
        private string jcnjvx;
        internal short jcnjvy;
        internal short jcnjvz;
        internal short jcnjwa;
        private short jcnjwb;
        private wbbofq jcnjwc;
        internal string jcnjwd;
        private bool jcnjwe;
        /// <summary>
        /// Not read by either property shown here.
        /// </summary>
        private byte[] jcnjwf;
        internal long jcnjwg;
        internal long jcnjwh;
        internal long jcnjwi;
        internal int jcnjwj;
        private bool jcnjwk;
        internal int jcnjwl;
        internal byte[] jcnjwm;
        private bool jcnjwn;
        private bool jcnjwo;
        private bool jcnjwp;
        private bool jcnjwq;
        private uint jcnjwr;
        private static Encoding jcnjws;
        private Encoding jcnjwt;
        internal wbbohr jcnjwu;
        private long jcnjwv;
        private byte[] jcnjww;
        internal long jcnjwx;
        private long jcnjwy;
        private long jcnjwz;
        private int jcnjxa;
        private int jcnjxb;
        internal bool jcnjxc;
        private uint jcnjxd;
        internal string jcnjxe;
        internal wbbohi jcnjxf;
        internal wbbogj jcnjxg;
        internal wbbogj jcnjxh;
        internal byte[] jcnjxi;
        internal Stream jcnjxj;
        private Stream jcnjxk;
        private long? jcnjxl;
        private bool jcnjxm;
        private bool jcnjxn;
        private bool jcnjxo;
        private bool? jcnjxp;
        private bool? jcnjxq;
        private bool jcnjxr;
        private wbbohg jcnjxs;
        private static DateTime jcnjxt;
        private static DateTime jcnjxu;
        private static DateTime jcnjxv;
        private wbbogk jcnjxw;
        private wbbogl jcnjxx;
        private wbbogm jcnjxy;
        private Stream jcnjxz;
        private int jcnjya;
        private object jcnjyb;

        /// <summary>
        /// A nonzero jcnjux makes the result depend only on wbbqdx.ivdtqr(3) being nonzero, and
        /// jcnjuy is ignored. Otherwise every bit of the ivdtqr(78) mask must be set in jcnjuy. For
        /// a mask of 6 and jcnjuy of 4, the AND gives 4, which is not 6, so the result is false.
        /// </summary>
        internal bool necuix
        {
            get
            {
                return ((jcnjux != 0) ? (wbbqdx.ivdtqr(3) != 0) : ((jcnjuy & wbbqdx.ivdtqr(78)) == wbbqdx.ivdtqr(78)));
            }
        }

        public string necuiy
        {
            get
            {
                // The text is rebuilt on every read and nothing is cached, so it always reflects
                // the current field values.
                StringBuilder builder = new StringBuilder();
                // These first three entries are appended in every case, before any branching.
                builder.Append(string.Format(wbbqea.ivdtrb("", 60000), necujk))
                        .Append(string.Format(wbbqea.ivdtrb("", 61697),
                        jcnjuw)).Append(string.Format(wbbqea.ivdtrb("", 58696),
                        necujo));

                // When jcnjwe is true, one fixed string takes the place of the whole five-entry
                // block below.
                if (jcnjwe)
                {
                    builder.Append(wbbqea.ivdtrb("", 58147));
                }
                else
                {
                    // jcnjxr chooses which of two fixed strings fills the first format.
                    builder.Append(string.Format(wbbqea.ivdtrb("", 57414),
                        jcnjxr ? wbbqea.ivdtrb("", 62637) : wbbqea.ivdtrb("", 59078)))
                            .Append(string.Format(wbbqea.ivdtrb("", 60382),
                            necujt)).Append(string.Format(wbbqea.ivdtrb("", 63570), necujv))
                            .Append(string.Format(wbbqea.ivdtrb("", 62916), necujw))
                            .Append(string.Format(wbbqea.ivdtrb("", 61661), jcnjwl));
                }

                builder.Append(string.Format(wbbqea.ivdtrb("", 62786), jcnjwr));

                // 4294967295 is uint.MaxValue, so the format id depends on whether jcnjwx fits in
                // 32 bits. A value of 4294967296 takes format 60011, while 4294967295 takes 57971.
                if (jcnjwx > 4294967295L)
                {
                    builder.Append(string.Format(wbbqea.ivdtrb("", 60011), jcnjwx));
                }
                else
                {
                    builder.Append(string.Format(wbbqea.ivdtrb("", 57971), jcnjwx));
                }

                // jcnjwj appears twice: once as its raw value and once after being passed through
                // wbbogx.dgqjsa.
                builder.Append(string.Format(wbbqea.ivdtrb("", 60948), jcnjvz)).Append(string.Format(wbbqea.ivdtrb("", 63030), jcnjwp))
                        .Append(string.Format(wbbqea.ivdtrb("", 62899), jcnjwj)).Append(string.Format(wbbqea.ivdtrb("", 63286), wbbogx.dgqjsa(jcnjwj)));
                builder.Append(string.Format(wbbqea.ivdtrb("", 59444), jcnjxc));

                // A null or empty jcnjwd leaves this entry out entirely instead of printing a
                // blank one.
                if (!string.IsNullOrEmpty(jcnjwd))
                {
                    builder.Append(string.Format(wbbqea.ivdtrb("", 61407), jcnjwd));
                }

                // This closing piece is appended last on every path, so the summary always ends
                // the same way.
                builder.Append(wbbqea.ivdtrb("", 59635));
                return builder.ToString();
            }
        }
    }
}
