/*
 * Reads one glyph's advance (from lifrlp) and then its side bearing (from lifrlo) as soon as it is
 * constructed. HmtxTable and VmtxTable build one per long metric, and any read failure surfaces as
 * InvalidOperationException wrapping the original exception.
 */
using System;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Advance and side bearing of one glyph in horizontal metrics.
    /// </summary>
    internal sealed class LongHorMetric : wcrmia
    {
        public const string Tag = "----"; 
        public ushort Advance; 
        public short SideBearing; 

        public LongHorMetric(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 60895))
        {
            ReadLongHorMetric();
        }

        public void ReadLongHorMetric()
        {
            try
            {
                this.Advance = uqfitg.lifrlp();
                this.SideBearing = uqfitg.lifrlo();
            }
            catch (Exception exc)
            {
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }

    }//LongHorMetric

}
