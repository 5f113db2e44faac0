namespace TelbeNix
{
    /// <summary>
    /// The constructors the client's list settings build field values with: the field's ID (the
    /// key the value is stored under, also its name unless one is given) and its data type.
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
    }
}
