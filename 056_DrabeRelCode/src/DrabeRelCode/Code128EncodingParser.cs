using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DrabeRelCode
{
    /// <summary>
    /// Represents a parsed element from GS1-128 data
    /// </summary>
    public class ParsedElement
    {
        /// <summary>
        /// Application Identifier (e.g., "01", "17", "10")
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Extracted data value
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Human-readable description of the element
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Whether the element passed validation
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// List of validation errors if any
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();

        /// <summary>
        /// List of validation warnings if any
        /// </summary>
        public List<string> Warnings { get; set; } = new List<string>();
    }

    /// <summary>
    /// Result of parsing GS1-128 data
    /// </summary>
    public class ParseResult
    {
        /// <summary>
        /// Whether parsing succeeded
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Formatted string representation
        /// </summary>
        public string FormattedString { get; set; }

        /// <summary>
        /// List of parsed elements
        /// </summary>
        public List<ParsedElement> Elements { get; set; } = new List<ParsedElement>();

        /// <summary>
        /// List of parsing errors if any
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();

        /// <summary>
        /// List of parsing warnings if any
        /// </summary>
        public List<string> Warnings { get; set; } = new List<string>();

        /// <summary>
        /// Code 128 character set analysis produced by the encoder.
        /// </summary>
        public Code128EncodingInfo EncodingInfo { get; set; }

        /// <summary>
        /// Human-readable one-line summary of the encoder's character-set decisions.
        /// Empty when encoding info is unavailable.
        /// </summary>
        public string CharacterSetSummary => EncodingInfo?.CharacterSetSummary ?? string.Empty;

        /// <summary>
        /// Whether encoding information is attached to this result.
        /// </summary>
        public bool HasEncodingInfo => EncodingInfo != null;
    }
}
