using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>Converts license XML into an array of bytes, leaving out the signature element.</summary>
    internal sealed class LicenseSerializer
    {
        #region Private Members
        private bool _ignoreProcessingInstructions = false;

        #endregion

        /// <summary>
        /// Creates an array of bytes that represents the specified XML container
        /// and its child nodes.
        /// </summary>
        /// <param name="containerNode">XML container node to convert.</param>
        /// <returns>
        /// An array of bytes that represents <paramref name="containerNode"/>
        /// and its child nodes.
        /// </returns>
        public byte[] WriteNode(XContainer containerNode)
        {
            using (XmlReader reader = containerNode.CreateReader())
            {
                return this.WriteNode(reader);
            }
        }

        /// <summary>
        /// Gets an array of bytes that represents the specified element nodes.
        /// This method treats <paramref name="xml"/> as if it were not a
        /// well-formed XML document and preserves all of its whitepace.
        /// </summary>
        /// <param name="xml">XML to convert into an array of bytes.</param>
        public byte[] WriteNode(string xml)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;

            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                return this.WriteNode(reader);
            }
        }

        /// <summary>
        /// Creates an array of bytes that represents the specified XML reader
        /// and its child nodes.
        /// </summary>
        /// <param name="reader">XML reader to convert.</param>
        /// <returns>
        /// An array of bytes that represents <paramref name="reader"/> 
        /// and its child nodes.
        /// </returns>        
        private byte[] WriteNode(XmlReader reader)
        {
            using (MemoryStream contents = new MemoryStream())
            {

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = false;
                settings.Encoding = System.Text.Encoding.Unicode;

                using (var writer = XmlWriter.Create(contents, settings))
                {
                    do
                    {
                        this.WriteNode(reader, writer);
                    } while (reader.Read());
                }

                return contents.ToArray();
            }
        }
        
     
        /// <summary>Writes an XML node to an XML writer.</summary>
        /// <param name="reader">Source node.</param>
        /// <param name="writer">Destination node.</param>
        private void WriteNode(XmlReader reader, XmlWriter writer)
        {
            if (_ignoreProcessingInstructions)
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "Signature")
                {
                    _ignoreProcessingInstructions = false;
                }
                return;
            }

            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Depth == 1 && reader.LocalName == "Signature")
                {
                    _ignoreProcessingInstructions = true;
                    return;
                }
                writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                writer.WriteAttributes(reader, true);
                if (reader.IsEmptyElement) { writer.WriteEndElement(); }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
                writer.WriteFullEndElement();
            }
            else if (reader.NodeType == XmlNodeType.Text) { writer.WriteString(reader.Value); }
            else if (reader.NodeType == XmlNodeType.SignificantWhitespace) { writer.WriteWhitespace(reader.Value); }
            else if (reader.NodeType == XmlNodeType.CDATA) { writer.WriteCData(reader.Value); }
            else if (reader.NodeType == XmlNodeType.EntityReference) { writer.WriteEntityRef(reader.Name); }
            else if (reader.NodeType == XmlNodeType.ProcessingInstruction) { writer.WriteProcessingInstruction(reader.Name, reader.Value); }
            else if (reader.NodeType == XmlNodeType.DocumentType) { writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value); }
        }
    }
}
