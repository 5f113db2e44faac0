/*
 * Fills the vertical header fields from uqfitg when a VheaTable is constructed. The wcrmia base
 * takes the reader and a tag value, then ReadVhea makes seventeen calls in field order: lifrln for
 * the version, lifrlo and lifrlp for the extents and advance maximum, lifrlj for the caret,
 * reserved and format fields, and lifrlk for the final count. The call sequence matches HheaTable
 * call for call; only the field names differ.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// vhea	Vertical Header (Open Type)
    /// </summary>
    internal sealed class VheaTable : wcrmia
    {
        public const string Tag = "vhea"; 
        public int VheaVersion; 
        public short VertAscender; 
        public short VertDescender; 
        public short VertLineGap; 
        /// <summary>
        /// The one unsigned value among the leading fields, filled by lifrlp.
        /// </summary>
        public ushort AdvanceHeightMax; 
        public short MinTopSideBearing; 
        public short MinBottomSideBearing; 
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
        /// Parsing 'vhea' table buffer storage
        /// </summary>
        public VheaTable(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 58441))
        {
            ReadVhea();
        }//VheaTable

        /// <summary>
        /// Parsing 'vhea' Table
        /// </summary>
        public void ReadVhea()
        {
            // Wraps any read failure in InvalidOperationException with wcrlyk.nlbsha and the
            // cause; fields set before the failure keep their values.
            try
            {
                this.VheaVersion = uqfitg.lifrln();
                this.VertAscender = uqfitg.lifrlo();
                this.VertDescender = uqfitg.lifrlo();
                this.VertLineGap = uqfitg.lifrlo();
                this.AdvanceHeightMax = uqfitg.lifrlp();
                this.MinTopSideBearing = uqfitg.lifrlo();
                this.MinBottomSideBearing = uqfitg.lifrlo();
                this.MaxExtent = uqfitg.lifrlo();
                // Caret, reserved and format fields all come from lifrlj; their order here must
                // match the order of the calls.
                this.CaretSlopeRise = uqfitg.lifrlj();
                this.CaretSlopeRun = uqfitg.lifrlj();
                this.CaretOffset = uqfitg.lifrlj();
                this.Reserved1 = uqfitg.lifrlj();
                this.Reserved2 = uqfitg.lifrlj();
                this.Reserved3 = uqfitg.lifrlj();
                this.Reserved4 = uqfitg.lifrlj();
                this.MetricDataFormat = uqfitg.lifrlj();
                // Read last, as a ushort from lifrlk.
                this.NumberOfLongMetrics = uqfitg.lifrlk();
            }
            catch (Exception exc)
            {
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }

    }//VheaTable

}
