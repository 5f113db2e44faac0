/*
 * Supplies two XML reading helpers for a wcriiw target, plus a static factory that wraps a wcriiw
 * in a type-specific wrapper. nwngly copies recognised attribute values into the target. nwnglz
 * collects an element's text content.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DrabeRelCode.Extensions
{
    internal class wcrikn
    {
        private readonly wcriiw _target;

        /// <summary>
        /// The type tests run in order and the first match wins. A null source, or one matching
        /// none of the five types, yields null.
        /// </summary>
        public static wcrili nwnglx(wcriiw source)
        {
            var first = source as wcriiy;
            if (first != null)
                return new wcrikd(first);
            var second = source as wcriiz;
            if (second != null)
                return new wcrike(second);
            var third = source as wcrija;
            if (third != null)
                return new wcrikf(third);
            if (source is wcrijb)
                return new wcrikp((wcrijb) source);
            if (source is wcrijc)
                return new wcrikq((wcrijc) source);
            return null;
        }

        public wcrikn(wcriiw target)
        {
            _target = target;
        }

        /// <summary>
        /// Only the reader's current Name is checked. Any other name returns false, so the caller
        /// can handle that node itself.
        /// </summary>
        public bool nwngly(System.Xml.XmlReader reader)
        {
            var name = reader.Name;

            if (name == wcriuv.qibeqg(wcrmyh.sqfrgm("", 58082), wcrmye.sqfrgc(1165)))
            {
                _target.tudxvw = reader.Value;

                return true;
            }

            if (name == wcriuv.qibeqg(wcrmyh.sqfrgm("", 61675), wcrmye.sqfrgc(1166)))
            {
                // XmlConvert throws FormatException on malformed text. Taking DateTime drops the
                // offset.
                _target.tudxvx = System.Xml.XmlConvert.ToDateTimeOffset(reader.Value).DateTime;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: for &lt;a&gt;x&lt;![CDATA[y]]&gt;&lt;/a&gt; this returns "xy" and leaves the
        /// reader on &lt;/a&gt;.
        /// </summary>
        public string nwnglz(System.Xml.XmlReader reader)
        {
            // Moving to the element first means the method works when it is called while the
            // reader is on an attribute.
            reader.MoveToElement();

            if (reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.IsEmptyElement)
                return string.Empty;

            // Input that ends straight after a start tag is an error here, not empty content.
            if (!reader.Read())
                throw new System.InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57639), wcrmye.sqfrgc(1167)));

            if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                return string.Empty;

            var content = new System.Text.StringBuilder();

            do
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Text:
                    case System.Xml.XmlNodeType.CDATA:
                    case System.Xml.XmlNodeType.Whitespace:
                    case System.Xml.XmlNodeType.SignificantWhitespace:
                        content.Append(reader.Value);

                        break;

                    // A child element, comment or end tag stops collection. That node stays
                    // current for the caller.
                    default:
                        return content.ToString();
                }
            }
            while (reader.Read());

            return content.ToString();
        }
    }
}
