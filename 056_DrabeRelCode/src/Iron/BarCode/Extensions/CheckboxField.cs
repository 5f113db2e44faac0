namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents a type of <see cref="AnnotationElement"/> that is of the type checkbox.
    /// </summary>
    internal class CheckboxField : AnnotationElement
    {
        /// <summary>
        /// The value of the annotation element.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Reads the checkbox value from its dedicated native pointer after the base fields are
        /// populated.
        /// </summary>
        internal CheckboxField(NativeAnnotation annotation) : base(annotation)
        {
            Value = IronSoftware.Pdfium.StringMarshaler.PointerToString(annotation.CheckboxValuePointer);
        }

        /// <summary>
        /// Constructs a new <see cref="CheckboxField"/>.
        /// </summary>
        /// <param name="bounds">Bounds of the element.</param>
        /// <param name="fontColor">Color of the text.</param>
        /// <param name="name">Name of the element.</param>
        /// <param name="contents">Contents of the element.</param>
        /// <param name="value">Value of the element.</param>
        /// <param name="isHidden">Indicates whether the annotation field is hidden.</param>
        public CheckboxField(IronSoftware.Drawing.Rectangle bounds, IronSoftware.Drawing.Color fontColor, string name, string contents, string value, bool isHidden) : base((AnnotationType)ConstantTable.GetInt32(2), bounds, fontColor, name, contents, isHidden)
        {
            // A null value is stored as an empty string, matching how the base class treats name
            // and contents.
            Value = value ?? string.Empty;
        }
    }
}
