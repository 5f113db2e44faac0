/*
 * Makes the same two reads as LongHorMetric, advance from lifrlp and then side bearing from
 * lifrlo, inside its constructor. It differs only in the tag value passed to the wcrmia base, and
 * any read failure comes out as InvalidOperationException with message wcrlyk.nlbsha wrapping the
 * cause.
 */
using System;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Advance and side bearing of one glyph in vertical metrics.
    /// </summary>
    internal sealed class LongVerMetric : wcrmia
    {
        public const string Tag = "----"; 
        public ushort Advance; 
        public short SideBearing; 

        public LongVerMetric(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 60860))
        {
            ReadLongVerMetric();
        }

        public void ReadLongVerMetric()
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

    }//LongVerMetric

}
