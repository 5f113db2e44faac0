namespace TelbeNix
{
    /// <summary>
    /// What the server sets and reads of a field value of a list based DMS: the field, its value
    /// (a text that may name data in square brackets), and how a search or a filing uses it.
    /// </summary>
    public partial class FieldValue
    {
        public string FieldName { get; set; }
        public string Value { get; set; }

        /// <summary>The id of the field in the DMS, its data type there and the type its value is edited as.</summary>
        public string FieldID { get; set; }
        public string DataType { get; set; }
        public string FieldType { get; set; }

        /// <summary>Whether the field may stay empty (a document not filed yet has no number).</summary>
        public bool Nullable { get; set; }

        /// <summary>A value that a search always uses, whatever the document.</summary>
        public string StaticFilter { get; set; }

        /// <summary>How a search compares the value (e.g. "=" or "like").</summary>
        public string FilterCondition { get; set; }

        /// <summary>Whether the value names data the server fills in (KnownField), so it is not edited by hand (ReadOnly).</summary>
        public bool KnownField { get; set; }
        public bool ReadOnly { get; set; }
    }
}
