/*
 * Reads and writes the TrueType glyf table. Each glyph's bytes lie between two consecutive entries
 * of a per-glyph offsets array, shifted by the table's start, so GetGlyphOffset, GetGlyphLength
 * and GetGlyphData all derive from that pair. CollectComponentGlyphs walks one glyph's component
 * records to collect the glyph indices they name. For output, GlyphData must be set before yusugz
 * and yusuha run.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class GlyfTable : shygvu
    {
        /// <summary>
        /// Bit values of the TrueType composite-glyph flags word.
        /// </summary>
        private const int ArgsAreWords = 1;

        private const int MoreComponents = 32;

        private const int HaveScale = 8;

        private const int HaveTwoByTwo = 128;

        private const int HaveXAndYScale = 64;

        public const string Tag = "glyf";

        /// <summary>
        /// The bytes written by yusuha; yusugz derives glgqie from them, and also the length when
        /// it is unset.
        /// </summary>
        internal byte[] GlyphData;

        /// <summary>
        /// Builds a table for output with no source font.
        /// </summary>
        public GlyfTable()
            : base(null, shyhme.dpdmfv(@"湈溿汢", 62113))
        {
            joerfl.glgqii = shyhme.dpdmfv(@"溿汢", 62113);
        }

        public GlyfTable(shygvs font)
            : base(font, shyhme.dpdmfv(@"沣泐", 57916))
        {
            joerfl.glgqii = shyhme.dpdmfv(@"沣泐", 57916);
            prjhsa();
        }

        /// <summary>
        /// Adds only the direct component indices of glyphIndex to glyphs, which serves as a set
        /// with null values; it does not recurse into those components.
        /// </summary>
        private void CollectComponentGlyphs(Dictionary<int, object> glyphs, int glyphIndex)
        {
            int offset = GetGlyphOffset(glyphIndex);
            // Equal consecutive offsets mean the glyph has no bytes, so there is nothing to walk.
            if (offset == GetGlyphOffset(glyphIndex + shyhmb.dpdmfl(2)))
            {
                return;
            }

            joerfk.jxmekq = offset;
            // Only a first value below dpdmfl(3) leads into the component walk; any other glyph is
            // left alone.
            if (joerfk.nqhict() >= shyhmb.dpdmfl(3))
            {
                return;
            }

            joerfk.nqhicr(shyhmb.dpdmfl(4));
            while (true)
            {
                int flags = joerfk.nqhicz();
                int componentIndex = joerfk.nqhicz();
                if (!glyphs.ContainsKey(componentIndex))
                {
                    glyphs.Add(componentIndex, null);
                }

                // The walk stops at the first record whose flags lack the dpdmfl(75) bit, and this
                // return is the loop's only exit.
                if ((flags & shyhmb.dpdmfl(75)) == 0)
                {
                    return;
                }

                // skip totals the bytes that follow the index for the arguments and any transform,
                // chosen by flag bits, so the reader lands on the next record's flags.
                int skip = ((flags & shyhmb.dpdmfl(2)) != 0) ? shyhmb.dpdmfl(10) : shyhmb.dpdmfl(9);
                if ((flags & shyhmb.dpdmfl(4)) != 0)
                {
                    skip += shyhmb.dpdmfl(9);
                }
                else if ((flags & shyhmb.dpdmfl(50)) != 0)
                {
                    skip += shyhmb.dpdmfl(10);
                }

                if ((flags & shyhmb.dpdmfl(51)) != 0)
                {
                    skip += shyhmb.dpdmfl(4);
                }

                joerfk.nqhicr(skip);
            }
        }

        public byte[] GetGlyphData(int glyphIndex)
        {
            _ = joerfk.ivokjn;
            int start = GetGlyphOffset(glyphIndex);
            int length = GetGlyphOffset(glyphIndex + shyhmb.dpdmfl(2)) - start;
            byte[] source = joerfk.jxmekn.kgrimr;
            // Writing start > Length - length instead of start + length > Length keeps the sum
            // from overflowing. For example, a 100-byte buffer with start 90 and length 20 fails,
            // because 90 > 80.
            if (start < 0 || length < 0 || start > source.Length - length)
            {
                throw new ArgumentOutOfRangeException(nameof(glyphIndex));
            }

            byte[] result = new byte[length];
            Buffer.BlockCopy(source, start, result, shyhmb.dpdmfl(3), length);
            return result;
        }

        public int GetGlyphLength(int glyphIndex)
        {
            _ = joerfk.ivokjn;
            return GetGlyphOffset(glyphIndex + shyhmb.dpdmfl(2)) - GetGlyphOffset(glyphIndex);
        }

        /// <summary>
        /// Adds the table start glgqih to the glyph's entry; for example, a start of 1000 and an
        /// entry of 200 give 1200. Callers that take a length also read entry glyphIndex + 1, so
        /// that entry must exist too.
        /// </summary>
        public int GetGlyphOffset(int glyphIndex)
        {
            return joerfl.glgqih + joerfk.ivokjn.Offsets[glyphIndex];
        }

        public override void yusugz()
        {
            base.yusugz();
            // A zero glgqig is filled from GlyphData's length, while a nonzero value set earlier
            // is kept.
            if (joerfl.glgqig == 0)
            {
                joerfl.glgqig = GlyphData.Length;
            }

            joerfl.glgqie = shygvu.wruqgt(GlyphData);
        }

        public override void yusuha(shygwo writer)
        {
            writer.xllagc(GlyphData, shyhmb.dpdmfl(3), joerfl.ellkqh);
        }
    }
}
