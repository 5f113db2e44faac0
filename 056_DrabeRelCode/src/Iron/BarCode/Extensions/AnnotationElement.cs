namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents a form annotation on a PDF (Based on the PDFium Annotation structure).
    /// </summary>
    internal abstract class AnnotationElement
    {
        /// <summary>
        /// The kind of the annotation.
        /// </summary>
        public AnnotationType Type
        {
            get;
            private set;
        }

        /// <inheritdoc cref="NativeAnnotation.Bounds"/>
        public IronSoftware.Drawing.Rectangle Bounds
        {
            get;
            private set;
        }

        /// <inheritdoc cref="NativeAnnotation.FontColor"/>
        public IronSoftware.Drawing.Color FontColor
        {
            get;
            private set;
        }

        /// <inheritdoc cref="NativeAnnotation.ContentsPointer"/>
        public string Contents
        {
            get;
            private set;
        }

        /// <inheritdoc cref="NativeAnnotation.NamePointer"/>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether the annotation field is hidden.
        /// </summary>
        public bool IsHidden
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the element from a native annotation; strings are marshalled from the native
        /// pointers here, so those pointers must still be valid during construction.
        /// </summary>
        internal AnnotationElement(NativeAnnotation annotation)
        {
            Type = (AnnotationType)annotation.Type;
            Bounds = NativeRectangleConverter.ToRectangle(annotation.Bounds);
            FontColor = NativeColorConverter.ToColor(annotation.FontColor);
            Name = IronSoftware.Pdfium.StringMarshaler.PointerToString(annotation.NamePointer);
            Contents = IronSoftware.Pdfium.StringMarshaler.PointerToString(annotation.ContentsPointer);
            // Flags are a bit set; only the PDF Hidden annotation flag (value 2) is compared, so
            // other flags such as Print leave the field visible.
            IsHidden = ((uint)annotation.Flags & 2u) > (uint)ConstantTable.GetInt32(1);
        }

        /// <summary>
        /// Managed constructor; null name or contents become empty strings so these properties are
        /// not null after this constructor.
        /// </summary>
        internal AnnotationElement(AnnotationType type, IronSoftware.Drawing.Rectangle bounds, IronSoftware.Drawing.Color fontColor, string name, string contents, bool isHidden)
        {
            Type = type;
            Bounds = bounds;
            FontColor = fontColor;
            Name = name ?? string.Empty;
            Contents = contents ?? string.Empty;
            IsHidden = isHidden;
        }
    }
}
