using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmew : wcrmfg
    {
        public wcrmew(wcrmam document) : base(document)
        {
        }

        public wcrmew(wcrmam document, wcrmfi descriptor, wcrmkz font) : base(document)
        {
            jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59321), wcrmyh.sqfrgm("", 58925));
            jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 63514), wcrmyh.sqfrgm("", 59120));
            jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59262), wcrmyh.sqfrgm("", 60045));
            ygiroi = descriptor;
            bdgcjd.csaqpf.otyfff(descriptor);
            jnhlpr[wcrmyh.sqfrgm("", 62638)] = (wcrmas)descriptor.bdgcjb;
            csaqsk = font.ftowkb.dkmflr;
            wcrmal systemInfo = new wcrmal();
            systemInfo.jnhlpr.yjlsms(wcrmyh.sqfrgm("", 61340), wcrmyh.sqfrgm("", 61858));
            systemInfo.jnhlpr.yjlsms(wcrmyh.sqfrgm("", 63684), wcrmyh.sqfrgm("", 59120));
            systemInfo.jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 59674), wcrmye.sqfrgc(3));
            jnhlpr.yjlsmt(wcrmyh.sqfrgm("", 57854), systemInfo);
        }

        public wcrmew(wcrmam document, wcrmfi descriptor, byte[] fontData) : base(document)
        {
            jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 57620), wcrmyh.sqfrgm("", 62097));
            jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 62422), wcrmyh.sqfrgm("", 61981));
            jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 57925), wcrmyh.sqfrgm("", 59061));
            ygiroi = descriptor;
            bdgcjd.csaqpf.otyfff(descriptor);
            jnhlpr[wcrmyh.sqfrgm("", 60407)] = (wcrmas)descriptor.bdgcjb;
            csaqsk = (wcrlzu)wcrmye.sqfrgc(2);
            wcrmal systemInfo = new wcrmal();
            systemInfo.jnhlpr.yjlsms(wcrmyh.sqfrgm("", 61573), wcrmyh.sqfrgm("", 62804));
            systemInfo.jnhlpr.yjlsms(wcrmyh.sqfrgm("", 57448), wcrmyh.sqfrgm("", 61981));
            systemInfo.jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 61594), wcrmye.sqfrgc(3));
            jnhlpr.yjlsmt(wcrmyh.sqfrgm("", 58587), systemInfo);
        }

        internal override void ypqhjj()
        {
            base.ypqhjj();
            wcrmhy fontSource;
            if (ygiroi.csaqsm.thmyfm.dlkbzm == null)
            {
                fontSource = ygiroi.csaqsm.thmyfm;
            }
            else
            {
                fontSource = ygiroi.csaqsm.thmyfm.lifrle(csaqsi.pjnvng, wcrmye.sqfrgc(2) != 0);
            }
            byte[] fontData = fontSource.xifawn.wefdxz;
            wcrmal fontFile = new wcrmal(bdgcjd);
            bdgcjd.yrrkbc.dntuie(fontFile);
            ygiroi.jnhlpr[wcrmyh.sqfrgm("", 59980)] = (wcrmas)fontFile.bdgcjb;
            fontFile.jnhlpr[wcrmyh.sqfrgm("", 60127)] = (wcrmas)new wcrmaq(fontData.Length);
            if (!bdgcjd.yrrkbg.pkhfmy)
            {
                fontData = wcrmdo.uhvbsl.kdajwo(fontData, csaqpv.yrrkbg.pkhfmx);
                fontFile.jnhlpr[wcrmyh.sqfrgm("", 60631)] = (wcrmas)new wcrmav(wcrmyh.sqfrgm("", 58025));
            }
            fontFile.jnhlpr[wcrmyh.sqfrgm("", 61924)] = (wcrmas)new wcrmaq(fontData.Length);
            fontFile.ihhuym(fontData);
        }
        internal override wcrmad ysqkjs
        {
            get
            {
                return wcrmew.emqqjw.etyuql;
            }
        }
        public string bgdubw
        {
            get
            {
                return jnhlpr.yjlslx(wcrmyh.sqfrgm("", 58916));
            }
            set
            {
                jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60244), value);
            }
        }
        /// <summary>
        /// Keys in the CIDFont dictionary (PDF 1.7)
        /// </summary>
        public sealed class emqqjw : wcrmfg.dvaxqp
        {
            /// <summary>
            /// The PostScript name of the font.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaikg)]
            public const string aqrcig = "/BaseFont";

            /// <summary>
            /// A dictionary containing entries that define the character collection of the
            /// CIDFont.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaijn | wcrlzn.hkaikg)]
            public const string aqrcih = "/CIDSystemInfo";

            /// <summary>
            /// A stream containing the mapping from character codes to glyph indices.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaijn | wcrlzn.hkaijw | wcrlzn.hkaijz)]
            public const string aqrcii = "/CIDToGIDMap";

            /// <summary>
            /// The default width for glyphs in the CIDFont.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijj)]
            public const string aqrcij = "/DW";

            /// <summary>
            /// The default metrics for vertical glyphs.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijn)]
            public const string aqrcik = "/DW2";

            /// <summary>
            /// A font descriptor describing the CIDFont’s default glyph metrics.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaijn | wcrlzn.hkaiki, typeof(wcrmfi))]
            public const string aqrcil = "/FontDescriptor";

            /// <summary>
            /// The type of the font (CID).
            /// </summary>
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaikg)]
            public const string aqrcdh = "/Subtype";

            /// <summary>
            /// The type of PDF object; Font for this dictionary.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaikg, yklmjb = "Font")]
            public const string aqrcdi = "/Type";

            /// <summary>
            /// A description of the widths for the glyphs in the CIDFont.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijn, typeof(wcrmae))]
            public const string aqrcim = "/W";

            /// <summary>
            /// An array of two numbers specifying the default metrics for vertical writing.
            /// </summary>
            [wcrlzo(wcrlzn.hkaijn, typeof(wcrmae))]
            public const string aqrcin = "/W2";

            private static wcrmad cachedMeta = null;
            internal static wcrmad etyuql
            {
                get
                {
                    wcrmad meta = cachedMeta;
                    if (meta == null)
                    {
                        meta = wcrmab.toaedo(typeof(wcrmew.emqqjw));
                        cachedMeta = meta;
                    }
                    return meta;
                }
            }
        }
    }
}
