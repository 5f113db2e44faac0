/*
 * Reads the "maxp" table into one int and fourteen ushort fields, in the order of the assignments
 * in Read, which the constructor calls once. NumGlyphs is the field the metrics tables use:
 * HorizontalMetricsTable and VerticalMetricsTable subtract their metric count from it to size
 * their side-bearing arrays.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class MaximumProfileTable : wbbpxy
    {
        public const string Tag = "maxp";
        /// <summary>
        /// Read with xwfdsw, unlike the ushort fields. Read does not check its value, so every
        /// later field is read whatever the version holds.
        /// </summary>
        public int Version;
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
        public MaximumProfileTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 62411))
        {
            Read();
        }
        public void Read()
        {
            try
            {
                // The fields are filled by successive calls in this order, so moving or removing a
                // line changes which value every later field receives.
                Version = jvoqyn.xwfdsw();
                NumGlyphs = jvoqyn.xwfdst();
                MaxPoints = jvoqyn.xwfdst();
                MaxContours = jvoqyn.xwfdst();
                MaxCompositePoints = jvoqyn.xwfdst();
                MaxCompositeContours = jvoqyn.xwfdst();
                MaxZones = jvoqyn.xwfdst();
                MaxTwilightPoints = jvoqyn.xwfdst();
                MaxStorage = jvoqyn.xwfdst();
                MaxFunctionDefs = jvoqyn.xwfdst();
                MaxInstructionDefs = jvoqyn.xwfdst();
                MaxStackElements = jvoqyn.xwfdst();
                MaxSizeOfInstructions = jvoqyn.xwfdst();
                MaxComponentElements = jvoqyn.xwfdst();
                MaxComponentDepth = jvoqyn.xwfdst();
            }
            catch (Exception ex)
            {
                // Wrapping keeps one exception type for callers, with the cause kept as the inner
                // exception.
                throw new InvalidOperationException(wbbpoj.smeamp, ex);
            }
        }
    }
}
