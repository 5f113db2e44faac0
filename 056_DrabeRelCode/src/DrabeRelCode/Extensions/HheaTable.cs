/*
 * Fills the horizontal header fields from uqfitg as soon as an HheaTable is built. The constructor
 * hands the reader and a tag value to the wcrmia base, then ReadHhea makes seventeen calls, one
 * per field, in declaration order. HmtxTable reads NumberOfLongMetrics from this object through
 * uqfitg.dlkbzh, so that count decides how many LongHorMetric entries it reads.
 */
using System;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// hhea		    Horizontal Header
    /// </summary>
    internal sealed class HheaTable : wcrmia
    {
        public const string Tag = "hhea"; 
        /// <summary>
        /// Filled first, from lifrln; it is the only field here held as an int.
        /// </summary>
        public int Version; 
        public short Ascender; 
        public short Descender; 
        public short LineGap; 
        public ushort AdvanceMax; 
        public short MinLeadingSideBearing; 
        public short MinTrailingSideBearing; 
        public short MaxExtent; 
        public short CaretSlopeRise; 
        public short CaretSlopeRun; 
        public short CaretOffset; 
        public short Reserved1; 
        public short Reserved2; 
        public short Reserved3; 
        public short Reserved4; 
        public short MetricDataFormat; 
        public ushort NumberOfLongMetrics; 

        /// <summary>
        /// on parsing 'hhea' header table
        /// </summary>
        public HheaTable(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 59394))
        {
            ReadHhea();
        }


        /// <summary>
        /// On parsing 'hhea' table
        /// </summary>
        public void ReadHhea()
        {
            // Any exception during the reads is rethrown as InvalidOperationException with message
            // wcrlyk.nlbsha and the original as inner exception, so the constructor fails with
            // that one type; fields already set keep their values.
            try
            {
                this.Version = uqfitg.lifrln();
                this.Ascender = uqfitg.lifrlo();
                this.Descender = uqfitg.lifrlo();
                this.LineGap = uqfitg.lifrlo();
                this.AdvanceMax = uqfitg.lifrlp();
                this.MinLeadingSideBearing = uqfitg.lifrlo();
                this.MinTrailingSideBearing = uqfitg.lifrlo();
                this.MaxExtent = uqfitg.lifrlo();
                // From here on the signed fields come from lifrlj rather than lifrlo; keep each
                // field paired with its call, because statement order alone decides which result
                // lands in which field.
                this.CaretSlopeRise = uqfitg.lifrlj();
                this.CaretSlopeRun = uqfitg.lifrlj();
                this.CaretOffset = uqfitg.lifrlj();
                this.Reserved1 = uqfitg.lifrlj();
                this.Reserved2 = uqfitg.lifrlj();
                this.Reserved3 = uqfitg.lifrlj();
                this.Reserved4 = uqfitg.lifrlj();
                this.MetricDataFormat = uqfitg.lifrlj();
                // Last value read; a ushort, so 0 to 65535 entries.
                this.NumberOfLongMetrics = uqfitg.lifrlk();
            }
            catch (Exception exc)
            {
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }

    }//HheaTable

}
