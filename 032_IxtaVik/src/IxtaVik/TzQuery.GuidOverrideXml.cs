/*
 * Provides an XML reader and writer built on XmlTextReader and XmlTextWriter. Every reader
 * constructor clears XmlResolver, so external entities and DTDs named in the input are not fetched
 * through a resolver. The writer writes UTF-16. While the latest start element is xs:element, it
 * cuts the ", System.Private.CoreLib" suffix from each string it writes. This includes attribute
 * values, which XmlWriter.WriteAttributeString passes through WriteString.
 */
namespace IxtaVik
{
    using Obbenix.Fa.Legacy.Types.Shared.Services;

    using NLog;
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    public class GuidOverrideXmlReader : XmlTextReader
    {
        public override string Value => base.Value;

        public GuidOverrideXmlReader(System.IO.Stream input) : base(input)
        {
            // Each constructor, the protected ones included, repeats this so that no creation path
            // keeps the default resolver.
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(System.IO.TextReader input) : base(input)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string url) : base(url)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string url, System.IO.Stream input) : base(url, input)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(System.IO.Stream input, XmlNameTable nt) : base(input, nt)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string url, System.IO.TextReader input) : base(url, input)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(System.IO.TextReader input, XmlNameTable nt) : base(input, nt)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string url, XmlNameTable nt) : base(url, nt)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string url, System.IO.Stream input, XmlNameTable nt) : base(url, input, nt)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string url, System.IO.TextReader input, XmlNameTable nt) : base(url, input, nt)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(System.IO.Stream xmlFragment, XmlNodeType fragType, XmlParserContext context) : base(xmlFragment, fragType, context)
        {
            this.XmlResolver = null;
        }

        public GuidOverrideXmlReader(string xmlFragment, XmlNodeType fragType, XmlParserContext context) : base(xmlFragment, fragType, context)
        {
            this.XmlResolver = null;
        }

        protected GuidOverrideXmlReader()
        {
            this.XmlResolver = null;
        }

        protected GuidOverrideXmlReader(XmlNameTable nt) : base(nt)
        {
            this.XmlResolver = null;
        }
    }

    public class GuidOverrideXmlWriter : XmlTextWriter
    {
        private const string SYSTEM_PRIVATE_CORELIB = ", System.Private.CoreLib";
        /// <summary>
        /// WriteStartElement sets this for an xs:element, and any end element clears it. A nested
        /// child's start or end element also changes it, so only strings written before an
        /// xs:element's first child are trimmed.
        /// </summary>
        private bool _override = false;

        // Конструктор, получающий выходной поток в качестве параметра
        public GuidOverrideXmlWriter(System.IO.Stream stream) : base(stream, Encoding.Unicode) { }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            // The prefix is compared literally, so an element written with another prefix for the
            // same schema namespace does not match.
            _override = prefix == "xs" && localName == "element";

            // Вызов оригинального метода
            base.WriteStartElement(prefix, localName, ns);
        }

        public override void WriteEndElement()
        {
            // Вызов оригинального метода
            base.WriteEndElement();

            // Сбрасываем значение после записи
            _override = false;
        }

        public override void WriteString(string text)
        {
            if (_override)
            {// Если _override равен true, то ...
                // "System.Guid, System.Private.CoreLib" has the suffix at index 11 and becomes
                // "System.Guid". Text that starts with the suffix (index 0) or lacks it (-1) is
                // written unchanged.
                int index = text.IndexOf(SYSTEM_PRIVATE_CORELIB);
                if (index > 0)
                {
                    text = text.Substring(0, index);
                }
            }
            // Вызов оригинального метода
            base.WriteString(text);
        }
    }
}
