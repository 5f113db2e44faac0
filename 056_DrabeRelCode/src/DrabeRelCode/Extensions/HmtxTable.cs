/*
 * Reads the per-glyph horizontal metrics right after construction, sizing both arrays from two
 * objects already held by uqfitg. The count of LongHorMetric entries is the HheaTable's
 * NumberOfLongMetrics, and NumGlyphs from the MaxpTable minus that count gives the number of
 * trailing left side bearings.
 */
using System;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// hmtx		     Horizontal Metrics
    /// Horizontal metrics (x-direction) for every glyph in the font.
    /// </summary>
    internal sealed class HmtxTable : wcrmia
    {
        public const string Tag = "hmtx"; 
        public LongHorMetric[] Metrics; 
        public short[] LeftSideBearings; 

        /// <summary>
        /// 'hmtx' Table built data
        /// </summary>
        public HmtxTable(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 59015))
        {
            ReadHmtx();
        }//HmtxTable

        /// <summary>
        ///  on Parsing 'hmtx' Table , format.
        /// </summary>
        public void ReadHmtx()
        {
            // Number of glyphs past the long metrics; for NumGlyphs 300 and 250 long metrics it is
            // 50. When the count reaches or passes NumGlyphs, the int result is zero or negative
            // and LeftSideBearings stays null.
            int widthLsb = 0; 

            try
            {
                HheaTable hhea = uqfitg.dlkbzh;
                MaxpTable maxp = uqfitg.dlkbzd;

                // If either object is missing, nothing is read and both arrays stay null.
                if (hhea != null && maxp != null)
                {
                    ushort numOfLongMetrics = hhea.NumberOfLongMetrics;
                    widthLsb = maxp.NumGlyphs - numOfLongMetrics;
                    Metrics = new LongHorMetric[numOfLongMetrics];
                    for (int i = 0; i < numOfLongMetrics; i++)
                    {
                        // Every entry is built from uqfitg before any side bearing is taken, so
                        // the entries come first in read order.
                        Metrics[i] = new LongHorMetric(uqfitg);
                    }
                    if (widthLsb > 0)
                    {
                        LeftSideBearings = new short[widthLsb];
                        for (int i = 0; i < widthLsb; i++)
                        {
                            LeftSideBearings[i] = uqfitg.lifrlo();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }//ReadHmtx

    }//HmtxTable

}
