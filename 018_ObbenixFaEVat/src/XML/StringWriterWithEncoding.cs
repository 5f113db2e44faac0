/*
 * Reports the encoding given to the constructor, or Encoding.Default, so XmlWriter.Create states
 * that encoding in the XML declaration.
 */
using System.Text;

namespace Obbenix.Fa.EVat.XML;
public sealed class StringWriterWithEncoding : StringWriter
{
    private readonly System.Text.Encoding encoding;

    public StringWriterWithEncoding()
    {
        encoding = System.Text.Encoding.Default;
    }

    public StringWriterWithEncoding(System.Text.Encoding encoding)
    {
        this.encoding = encoding;
    }

    public override System.Text.Encoding Encoding => encoding;
}
