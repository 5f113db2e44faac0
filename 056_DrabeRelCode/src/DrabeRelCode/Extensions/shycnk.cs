namespace DrabeRelCode.Extensions
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    internal sealed class shycnk
    {

        private bool skipping;

        public shycnk()
        {
        }

        public byte[] rcpfos(XContainer container)
        {
            using (XmlReader xmlReader = container.CreateReader())
            {
                return this.Serialize(xmlReader);
            }
        }

        public byte[] rcpfot(string xml)
        {
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.IgnoreComments = true;
            xmlReaderSettings.IgnoreProcessingInstructions = true;
            byte[] result;
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml), xmlReaderSettings))
            {
                result = this.Serialize(xmlReader);
            }
            return result;
        }

        private byte[] Serialize(XmlReader reader)
        {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            MemoryStream memoryStream = new MemoryStream();
            xmlWriterSettings.OmitXmlDeclaration = true;
            xmlWriterSettings.Indent = false;
            xmlWriterSettings.Encoding = Encoding.Unicode;
            using (XmlWriter writer = XmlWriter.Create(memoryStream, xmlWriterSettings))
            {
                while (reader.Read())
                {
                    this.CopyNode(reader, writer);
                }
            }
            return memoryStream.ToArray();
        }

        private void CopyNode(XmlReader reader, XmlWriter writer)
        {
            if (this.skipping)
            {
                if (reader.NodeType == XmlNodeType.EndElement
                    && reader.LocalName == shycxr.jhdhry(shyhme.dpdmfv("", 57484), shyhmb.dpdmfl(1356)))
                {
                    this.skipping = false;
                }
                return;
            }

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    if (reader.Depth == 1
                        && reader.LocalName == shycxr.jhdhry(shyhme.dpdmfv("", 57484), shyhmb.dpdmfl(1356)))
                    {
                        this.skipping = true;
                        return;
                    }
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    writer.WriteAttributes(reader, true);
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
                    writer.WriteDocType(reader.Name, reader.GetAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 60939), shyhmb.dpdmfl(1357))), reader.GetAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61511), shyhmb.dpdmfl(1358))), reader.Value);
                    return;
                case XmlNodeType.EndElement:
                    writer.WriteFullEndElement();
                    return;
                case XmlNodeType.Attribute:
                case XmlNodeType.Entity:
                case XmlNodeType.Comment:
                case XmlNodeType.Document:
                case XmlNodeType.DocumentFragment:
                case XmlNodeType.Notation:
                case XmlNodeType.Whitespace:
                case XmlNodeType.EndEntity:
                case XmlNodeType.XmlDeclaration:
                    return;
                default:
                    return;
            }
        }
    }
}
