/*
 * Copies XML from an XContainer or an XML string into a UTF-16 byte array with no declaration or
 * indentation, dropping one direct child of the root element. Both public methods open an
 * XmlReader and pass it to Serialize, which hands each node to CopyNode. The skipping field is
 * instance state shared across CopyNode calls: it is set on that child's start tag and cleared on
 * the next end tag with the same local name.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcriko
    {
        private bool skipping;

        public wcriko()
        {
        }

        /// <summary>
        /// The reader comes from CreateReader with default settings, so comments reach CopyNode,
        /// which has no case for them and drops them.
        /// </summary>
        public byte[] ebmlan(XContainer container)
        {
            XmlReader reader;
            reader = container.CreateReader();
            try
            {
                return Serialize(reader);
            }
            finally
            {
                if (reader != null)
                {
                    ((IDisposable)reader).Dispose();
                }
            }
        }

        /// <summary>
        /// Processing instructions and comments are filtered by the reader here, so CopyNode never
        /// sees them on this path.
        /// </summary>
        public byte[] ebmlao(string xml)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreComments = true;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                return Serialize(reader);
            }
        }

        private byte[] Serialize(XmlReader reader)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            MemoryStream stream = new MemoryStream();
            settings.Encoding = Encoding.Unicode;
            settings.OmitXmlDeclaration = true;
            settings.Indent = false;
            // Disposing the writer flushes its buffered output into the stream, which is why
            // ToArray is called only after the using block.
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                while (reader.Read())
                {
                    CopyNode(reader, writer);
                }
            }
            return stream.ToArray();
        }

        private void CopyNode(XmlReader reader, XmlWriter writer)
        {
            // While skipping, every node is discarded until an end tag whose local name equals the
            // value from wcriuv.qibeqg.
            if (skipping)
            {
                if (reader.NodeType == XmlNodeType.EndElement
                    && reader.LocalName == wcriuv.qibeqg(wcrmyh.sqfrgm("", 63402), wcrmye.sqfrgc(1168)))
                {
                    skipping = false;
                }
                return;
            }

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    // Depth 1 limits the match to children of the root element, which is at depth
                    // 0.
                    if (reader.Depth == 1
                        && reader.LocalName == wcriuv.qibeqg(wcrmyh.sqfrgm("", 63402), wcrmye.sqfrgc(1168)))
                    {
                        skipping = true;
                        return;
                    }
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    writer.WriteAttributes(reader, true);
                    // An empty element such as <a/> produces no EndElement node, so it is closed
                    // here.
                    if (reader.IsEmptyElement)
                    {
                        writer.WriteEndElement();
                    }
                    return;
                case XmlNodeType.Text:
                    writer.WriteString(reader.Value);
                    return;
                case XmlNodeType.SignificantWhitespace:
                    writer.WriteWhitespace(reader.Value);
                    return;
                case XmlNodeType.CDATA:
                    writer.WriteCData(reader.Value);
                    return;
                case XmlNodeType.EntityReference:
                    writer.WriteEntityRef(reader.Name);
                    return;
                case XmlNodeType.ProcessingInstruction:
                    writer.WriteProcessingInstruction(reader.Name, reader.Value);
                    return;
                case XmlNodeType.DocumentType:
                    // A DocumentType node exposes its two identifiers as attributes, and its
                    // internal subset as Value.
                    writer.WriteDocType(
                        reader.Name,
                        reader.GetAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58200), wcrmye.sqfrgc(1169))),
                        reader.GetAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58182), wcrmye.sqfrgc(1170))),
                        reader.Value);
                    return;
                case XmlNodeType.EndElement:
                    writer.WriteFullEndElement();
                    return;
                // Comments, insignificant whitespace and the XML declaration fall through and are
                // not written.
                default:
                    return;
            }
        }
    }
}
