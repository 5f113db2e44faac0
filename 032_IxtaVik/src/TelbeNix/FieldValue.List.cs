namespace TelbeNix
{
    /// <summary>
    /// What the client's list settings read of a field value: the field's ID (the key the value
    /// is stored under, its FieldName unless the DMS names fields otherwise) and its data type as
    /// the DMS states it.
    /// </summary>
    public partial class FieldValue
    {
        public FieldValue()
        {
        }

        /// <summary>A value of the field; without a field name the field is named by its ID.</summary>
        public FieldValue(string fieldID, string value, string fieldName, string dataType)
        {
            FieldID = fieldID;
            Value = value;
            FieldName = fieldName ?? fieldID;
            DataType = dataType;
        }

        public string FieldID { get; set; }

        public string DataType { get; set; }
    }
}
