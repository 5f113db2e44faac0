/*
 * Abstract wbbpqj subclass whose yyumwn metadata is built from the nested wwrbir type by
 * wbbppz.ffejbl and then kept in a static field.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal abstract class wbbpvl : wbbpqj
    {
        internal wbbpvl(wbbpqk document)
        : base(document)
        {
        xkxdxq.aybxwu(wbbqea.ivdtrb("", 62784), wbbqea.ivdtrb("", 58482));
        }//wbbpvl

        internal override wbbpqb yyumwn{get{return wbbpvl.wwrbir.qcabps;}}

        public class wwrbir : wbbppz
        {
[wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnr)]
            public const string vvseud = "/S";

            [wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnq)]
        public const string vvserj = "/Type";

            private static wbbpqb meta;

            internal static wbbpqb qcabps
            {
                get
                {
                    // The first read builds the metadata and stores it in meta; later reads return
                    // the stored value without building it again.
                    var result = meta;
                    if (result == null)
                    {
                        result = wbbppz.ffejbl(typeof(wbbpvl.wwrbir));
                        meta = result;
                    }
                    return result;
                }
            }//qcabps
            
        }//wwrbir
    }//wbbpvl
}
