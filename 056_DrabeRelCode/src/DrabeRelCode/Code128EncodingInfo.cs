using System.Collections.Generic;
using System.Linq;
using System.Text;
using Iron.BarCode.Extensions;

namespace DrabeRelCode
{/// <summary>
 /// Describes how data was encoded into a Code128 barcode, including the character set segments used.
 /// </summary>
    public class Code128EncodingInfo
    {
        #region Properties
        
        /// <summary>
        /// Gets the original data string that was encoded.
        /// </summary>
        public string OriginalData { get; internal set; }
        
        /// <summary>
        /// Gets the list of encoding segments showing which character set was used for each part of the barcode.
        /// </summary>
        public List<Code128EncodingSegment> Segments { get; internal set; }
        
        /// <summary>
        /// Gets the total number of Code128 symbols in the encoded barcode.
        /// </summary>
        public int TotalSymbols { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this is a GS1 barcode.
        /// </summary>
        public bool IsGS1 { get; internal set; }

        /// <summary>
        /// Gets a summary of character sets used in the encoding.
        /// </summary>
        public string CharacterSetSummary
        {
            get
            {
                // Returns early on an empty list, so an info object that has no segments still
                // yields a summary and ToString still works.
                if (Segments.Count == 0) return Strings.OGmtf();

                var sets = new List<string>();
                // Starts as null so that the first segment always differs from it and is always
                // added.
                Code128CharacterSet? current = null;

                foreach (var segment in Segments)
                {
                    // Only a change of character set starts a new entry, so consecutive segments
                    // in the same set are collapsed into one. For example, segments in sets B, B,
                    // C, B give three entries, not four.
                    if (segment.CharacterSet != current)
                    {
                        sets.Add(segment.CharacterSetShort);
                        current = segment.CharacterSet;
                    }
                }

                return string.Join(Strings.OGmtn(), sets);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance with an empty list of segments.
        /// </summary>
        public Code128EncodingInfo()
        {
            // The list starts out empty rather than null, so CharacterSetSummary can read
            // Segments.Count on a fresh instance without a null check.
            Segments = new List<Code128EncodingSegment>();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return $"Encoding: {CharacterSetSummary} ({TotalSymbols} symbols)";
        }
        #endregion
    }
}
