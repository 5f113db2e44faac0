/*
 * Turns a native annotation record, given as a pointer or as an already copied structure, into the
 * matching AnnotationElement subclass.
 */
using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    internal class SrrIllustratorFactory
    {
        public static AnnotationElement Create(nint socket)
        {
            var illustratorFontData = Marshal.PtrToStructure<NativeAnnotation>(socket);
            return Create(illustratorFontData);
        }

        public static AnnotationElement Create(NativeAnnotation illustratorFontData)
        {
            AnnotationElement element;
            var type = (AnnotationType)illustratorFontData.Type;
            // Subtracting table entry 0 maps the type to 0, 1 or 2, which builds a text, checkbox
            // or radio field; any other type throws NotSupportedException.
            switch ((int)type - ConstantTable.GetInt32(0))
            {
                case 0:
                    element = new TextField(illustratorFontData);
                    break;
                case 1:
                    element = new CheckboxField(illustratorFontData);
                    break;
                case 2:
                    element = new RadioButtonField(illustratorFontData);
                    break;
                default:
                    throw new NotSupportedException();
            }
            return element;
        }
    }
}
