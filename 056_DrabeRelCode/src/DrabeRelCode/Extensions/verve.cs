namespace DrabeRelCode.Extensions
{
    using System;

    /// <summary>Base class for font tables.</summary>
    /// <remarks>Wraps around a <see cref="TableEntry"/> of the font to access data.</remarks>
    internal class FontTable : ICloneable
    {
        internal FontFile font;                //!< The font in which this table is contained.
        public TableEntry Entry;      //!< The directory entry for this table.

        ///<summary>Construct a table from the given table tag in the given font, or a new entry.</summary>
        ///<param name="theFont">The font containing this table.</param>
        ///<param name="tag">The tag for this table.</param>
        public FontTable(FontFile theFont, string tag)
        {
            font = theFont;
            Entry = theFont?.Tables.ContainsKey(tag) ?? false ? theFont.Tables[tag] : new TableEntry(tag);
            Entry.Owner = this;
        }

        protected virtual FontTable CloneTable()
        {
            var c = (FontTable)MemberwiseClone();

            c.Entry.Owner = c;
            c.Entry.Checksum = 0;

            return c;
        }

        /// <summary>Compute a checksum for a block of data.</summary>
        /// <param name="data">An array of data in TrueType's byte ordering.</param>
        /// <returns>The checksum for the data.</returns>
        public static uint CalculateChecksum(byte[] data)
        {
            // Trailing partial uint32 word is considered to be zero.
            uint b0 = 0u, b1 = 0u, b2 = 0u, b3 = 0u;
            int length = data.Length;
            int i = 0;

            while (i < length)
            {
                b0 += data[i++];
                if (i < length)
                {
                    b1 += data[i++];
                }
                if (i < length)
                {
                    b2 += data[i++];
                }
                if (i < length)
                {
                    b3 += data[i++];
                }
            }

            return (b0 << 24) + (b1 << 16) + (b2 << 8) + b3;
        }

        /// <summary>Return a new instance that is a memberwise copy of this instance.</summary>
        /// <remarks>
        /// The table entry is shared with the copy and afterwards refers to the copy as its owner.
        /// </remarks>
        /// <returns>Reference to the new Clone</returns>
        public object Clone()
        {
            return CloneTable();
        }

        public virtual void Prepare()
        {
        }

        public virtual void AfterWrite(FontWriter writer)
        {
        }

        /// <summary>Returns the font that contains this table.</summary>
        public FontFile Font
        {
            get
            {
                return font;
            }
        }
    }

    /// <summary>Segment mapping subtable of the <c>cmap</c> table.</summary>
    internal sealed class CmapFormat4Table : FontTable
    {
        public CmapEncoding Encoding;          //!< Encoding of this subtable.
        public ushort Format;                  //!< Subtable format.
        public ushort Length;                  //!< Length of the subtable in bytes.
        public ushort Language;                //!< Language of the subtable.
        public ushort SegCountX2;              //!< Twice the number of segments.
        public ushort SearchRange;             //!< Binary search range.
        public ushort EntrySelector;           //!< Binary search entry selector.
        public ushort RangeShift;              //!< Binary search range shift.
        public ushort[] EndCodes;              //!< End character code of each segment.
        public ushort[] StartCodes;            //!< Start character code of each segment.
        public short[] IdDeltas;               //!< Delta for all character codes of each segment.
        public ushort[] IdRangeOffsets;        //!< Offsets into the glyph id array, or 0.
        public int GlyphIdCount;               //!< Number of entries in the glyph id array.
        public ushort[] GlyphIds;              //!< Glyph index array.

        public CmapFormat4Table(FontFile theFont, CmapEncoding encoding)
            : base(theFont, "")
        {
            Encoding = encoding;
            Populate();
        }

        internal void Populate()
        {
            int segCount;

            try
            {
                Format = font.ReadUInt16();
                Length = font.ReadUInt16();
                Language = font.ReadUInt16();
                SegCountX2 = font.ReadUInt16();
                SearchRange = font.ReadUInt16();
                EntrySelector = font.ReadUInt16();
                RangeShift = font.ReadUInt16();

                segCount = SegCountX2 / 2;
                GlyphIdCount = (Length - (16 + 8 * segCount)) / 2;

                EndCodes = new ushort[segCount];
                StartCodes = new ushort[segCount];
                IdDeltas = new short[segCount];
                IdRangeOffsets = new ushort[segCount];
                GlyphIds = new ushort[GlyphIdCount];

                for (int i = 0; i < segCount; i++)
                {
                    EndCodes[i] = font.ReadUInt16();
                }

                // Reserved pad.
                font.ReadUInt16();

                for (int i = 0; i < segCount; i++)
                {
                    StartCodes[i] = font.ReadUInt16();
                }

                for (int i = 0; i < segCount; i++)
                {
                    IdDeltas[i] = font.ReadInt16();
                }

                for (int i = 0; i < segCount; i++)
                {
                    IdRangeOffsets[i] = font.ReadUInt16();
                }

                for (int i = 0; i < GlyphIdCount; i++)
                {
                    GlyphIds[i] = font.ReadUInt16();
                }
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(FontMessages.InvalidTable, exception);
            }
        }
    }

    /// <summary>Wrapper class providing access to the <c>cmap</c> table.</summary>
    internal sealed class CmapTable : FontTable
    {
        public const string Tag = "cmap";

        public ushort Version;                 //!< Table version number.
        public ushort TableCount;              //!< Number of encoding tables.
        public bool IsSymbol;                  //!< True if the selected subtable uses the symbol encoding.
        public CmapFormat4Table Subtable;      //!< The selected subtable.

        public CmapTable(FontFile theFont)
            : base(theFont, "cmap")
        {
            Populate();
        }

        internal void Populate()
        {
            bool found = false;
            int index = 0;

            try
            {
                int start = font.Position;

                Version = font.ReadUInt16();
                TableCount = font.ReadUInt16();

                for (; index < TableCount; index++)
                {
                    ushort platformId = font.ReadUInt16();
                    CmapEncoding encoding = (CmapEncoding)font.ReadUInt16();
                    int offset = font.ReadOffset32();
                    int position = font.Position;

                    // Windows platform, symbol or Unicode BMP encoding.
                    if (platformId == 3 && (encoding == CmapEncoding.Symbol || encoding == CmapEncoding.UnicodeBmp))
                    {
                        IsSymbol = encoding == CmapEncoding.Symbol;
                        font.Position = start + offset;
                        Subtable = new CmapFormat4Table(font, encoding);
                        font.Position = position;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    throw new InvalidOperationException("");
                }
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(FontMessages.InvalidTable, exception);
            }
        }
    }

    /// <summary>Wrapper class providing access to the <c>head</c> table.</summary>
    internal sealed class HeadTable : FontTable
    {
        // CONSTANTS
        public const string ourKey = "head";

        // INSTANCE PROPERTIES
        public int Version;                    //!< A version number for the font header table.
        public int FontRevision;               //!< A revision number for the font, set by the font manufacturer.
        public uint ChecksumAdjustment;        //!< Checksum adjustment of the entire font.
        public uint MagicNumber;               //!< Magic number.
        public ushort Flags;                   //!< Bit flags.
        public ushort UnitsPerEm;              //!< Units per em of outlines.
        public long Created;                   //!< Date the font was created.
        public long Modified;                  //!< Date the font was modified.
        public short XMin;                     //!< xMin of all glyph bounding boxes.
        public short YMin;                     //!< yMin of all glyph bounding boxes.
        public short XMax;                     //!< xMax of all glyph bounding boxes.
        public short YMax;                     //!< yMax of all glyph bounding boxes.
        public ushort MacStyle;                //!< Mac style bits.
        public ushort LowestRecPpem;           //!< Smallest readable size in pixels.
        public short FontDirectionHint;        //!< Font direction hint.
        public short IndexToLocFormat;         //!< 0: loca 2-byte, 1: loca 4-byte.
        public short GlyphDataFormat;          //!< Glyph data format.

        ///<summary>Construct a head table out of the table directory entry of font <paramref name="theFont"/>.</summary>
        ///<param name="theFont">The font containing the head table.</param>
        public HeadTable(FontFile theFont) : base(theFont, ourKey)
        {
            PopulateFromData();
        }

        ///<summary>Read the table data from the font.</summary>
        /// <exception cref="InvalidOperationException">Whenever there is a problem reading data.</exception>
        public void PopulateFromData()
        {
            try
            {
                Version = font.ReadInt32();
                FontRevision = font.ReadInt32();
                ChecksumAdjustment = font.ReadUInt32();
                MagicNumber = font.ReadUInt32();
                Flags = font.ReadUInt16();
                UnitsPerEm = font.ReadUInt16();
                Created = font.ReadInt64();
                Modified = font.ReadInt64();
                XMin = font.ReadInt16();
                YMin = font.ReadInt16();
                XMax = font.ReadInt16();
                YMax = font.ReadInt16();
                MacStyle = font.ReadUInt16();
                LowestRecPpem = font.ReadUInt16();
                FontDirectionHint = font.ReadInt16();
                IndexToLocFormat = font.ReadInt16();
                GlyphDataFormat = font.ReadInt16();
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(FontMessages.InvalidTable, exception);
            }
        }
    }
}
