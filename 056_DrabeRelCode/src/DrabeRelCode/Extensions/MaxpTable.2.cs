/*
 * Fills the maximum profile fields from uqfitg when a MaxpTable is constructed. The wcrmia base
 * gets the reader and a tag value, then ReadMaxp sets Version from lifrln followed by fourteen
 * ushort fields from lifrlk, one call each in declaration order. HmtxTable and VmtxTable subtract
 * their long-metric count from NumGlyphs to size their side-bearing arrays.
 */
using System;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///  maxp		Maximum Profile
    /// Establishes the memory requirements for this font.
    /// </summary>
    internal sealed class MaxpTable : wcrmia
    {
        public const string Tag = "maxp"; 
        public int Version; 
        /// <summary>
        /// Glyph total from 0 to 65535; HmtxTable does its subtraction in int, so a larger
        /// long-metric count gives a negative width rather than wrapping.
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
        /// Parsing 'maxp' table Buffer Storage.
        /// </summary>
        public MaxpTable(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 63381))
        {
            ReadMaxp();
        }//MaxpTable

        /// <summary>
        /// Parsing 'maxp' Table 
        /// </summary>
        public void ReadMaxp()
        {
            // A failure on any read is rethrown as InvalidOperationException carrying
            // wcrlyk.nlbsha and the cause; fields already read keep their values.
            try
            {
                this.Version = uqfitg.lifrln();
                this.NumGlyphs = uqfitg.lifrlk();
                this.MaxPoints = uqfitg.lifrlk();
                this.MaxContours = uqfitg.lifrlk();
                this.MaxCompositePoints = uqfitg.lifrlk();
                this.MaxCompositeContours = uqfitg.lifrlk();
                this.MaxZones = uqfitg.lifrlk();
                this.MaxTwilightPoints = uqfitg.lifrlk();
                this.MaxStorage = uqfitg.lifrlk();
                this.MaxFunctionDefs = uqfitg.lifrlk();
                this.MaxInstructionDefs = uqfitg.lifrlk();
                this.MaxStackElements = uqfitg.lifrlk();
                this.MaxSizeOfInstructions = uqfitg.lifrlk();
                this.MaxComponentElements = uqfitg.lifrlk();
                // Final read; moving any statement shifts every later field onto a different
                // call's result.
                this.MaxComponentDepth = uqfitg.lifrlk();
            }
            catch (Exception exc)
            {
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }

    }//MaxpTable
}
