/*
 * Fills public fields from the font's 'maxp' table. The constructor passes kytcux.xtveir to the
 * base and calls Read. Read takes one dgdipj value for Version, then fourteen dgdipg values for
 * the ushort fields, in declaration order.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
	/// 'maxp'
	/// </summary>
    internal sealed class MaxpTable : kytdem
    {
        public const string Tag = "maxp";
       
        /// <summary>
        ///  0x00010000 version 1.0 || 0x00005000 version 0.5.
        /// </summary>
        public int Version;

        /// <summary>
        /// VmtxTable reads NumGlyphs through usjang to work out how many side bearings follow the
        /// metrics.
        /// </summary>
        public ushort NumGlyphs;
        public ushort MaxPoints;
        public ushort MaxContours;
        public ushort MaxCompositePoints;
        public ushort MaxCompositeContours;
        public ushort MaxZones;
        public ushort MaxTwilightPoints;
        public ushort MaxStorage;
        public ushort MaxFunctionDefs;
        public ushort MaxInstructionDefs;
        public ushort MaxStackElements;
        public ushort MaxSizeOfInstructions;
        public ushort MaxComponentElements;
        public ushort MaxComponentDepth;
        
        /// <summary>
        /// Unlike CvtTable and FpgmTable, this passes kytcux.xtveir rather than Tag and does not
        /// reassign euxaiy.
        /// </summary>
        public MaxpTable(kytdek font) : base(font, kytcux.xtveir)
        {
            Read();
        }

        public void Read()
        {
            try
            {
                // The read sequence is the field layout, so moving or inserting a read shifts
                // every later field. All fourteen fields are read whatever Version holds.
                Version = euxaix.dgdipj();
                NumGlyphs = euxaix.dgdipg();
                MaxPoints = euxaix.dgdipg();
                MaxContours = euxaix.dgdipg();
                MaxCompositePoints = euxaix.dgdipg();
                MaxCompositeContours = euxaix.dgdipg();
                MaxZones = euxaix.dgdipg();
                MaxTwilightPoints = euxaix.dgdipg();
                MaxStorage = euxaix.dgdipg();
                MaxFunctionDefs = euxaix.dgdipg();
                MaxInstructionDefs = euxaix.dgdipg();
                MaxStackElements = euxaix.dgdipg();
                MaxSizeOfInstructions = euxaix.dgdipg();
                MaxComponentElements = euxaix.dgdipg();
                MaxComponentDepth = euxaix.dgdipg();
            }
            catch (Exception e)
            {
                // Failures are rewrapped with kytcux.urueyu, keeping the original exception as the
                // inner one.
                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }
    }
}
