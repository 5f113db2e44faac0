/*
 * Maps source items of several types to matching wrapper objects, and fills an item from XML data.
 * The static factory picks a wrapper by the source's runtime type. An instance keeps one target
 * item; rvgfxl sets two of its fields from the reader's current node, and rvgfxm gathers an
 * element's text content.
 */
using System;
using System.Xml;
using System.Text;
using DrabeRelCode;
namespace DrabeRelCode.Extensions
{
    internal class upnmja
    {
        #region Private Fields
        /// <summary>
        /// Target that rvgfxl writes to, set once by the constructor.
        /// </summary>
        private readonly upnmhj item;
        #endregion
        #region Public Methods and Operators
        /// <summary>
        /// Checks five types in order, and the first match wins. A null or unmatched source returns
        /// null.
        /// </summary>
        public static upnmjv rvgfxk(upnmhj source)
        {
            upnmhl upnmhl = source as upnmhl;
            if (upnmhl != null)
            {
                return new upnmiq(upnmhl);
            }

            upnmhm upnmhm = source as upnmhm;
            if (upnmhm != null)
            {
                return new upnmir(upnmhm);
            }

            upnmhn upnmhn = source as upnmhn;
            if (upnmhn != null)
            {
                return new upnmis(upnmhn);
            }

            if (source is upnmho)
            {
                return new upnmjc((upnmho)source);
            }

            if (source is upnmhp)
            {
                return new upnmjd((upnmhp)source);
            }

            return null;
        }

        public upnmja(upnmhj target)
        {
            item = target;
        }

        /// <summary>
        /// Matches the current node's name against two looked-up names, and returns true only when
        /// one matched and a field was set.
        /// </summary>
        public bool rvgfxl(System.Xml.XmlReader reader)
        {
            string name = reader.Name;
            if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 63741), upnrho.qvqupb(1353)))
            {
                item.xdxcwl = reader.Value;
                return true;
            }

            if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 63703), upnrho.qvqupb(1354)))
            {
                // Only the clock time of the parsed value is kept, and its offset is dropped. A
                // malformed value makes XmlConvert throw.
                item.xdxcwm = new DateTime?(System.Xml.XmlConvert.ToDateTimeOffset(reader.Value).DateTime);
                return true;
            }

            return false;
        }

        public string rvgfxm(System.Xml.XmlReader reader)
        {
            // When the reader is on an attribute, this steps back to its owning element before
            // reading content.
            reader.MoveToElement();
            if (reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // An empty element such as <a/> has no content node to read.
                if (reader.IsEmptyElement)
                {
                    return string.Empty;
                }

                if (!reader.Read())
                {
                    throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 63600), upnrho.qvqupb(1355)));
                }

                if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    return string.Empty;
                }
            }

            // Text, whitespace, significant whitespace and CDATA values are joined, so
            // "ab<![CDATA[c]]>" gives "abc". The first other node, such as a child element or end
            // tag, stops the loop with the reader left on it.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            while (true)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Text)
                {
                    stringBuilder.Append(reader.Value);
                }
                else if (reader.NodeType != System.Xml.XmlNodeType.Whitespace)
                {
                    if (reader.NodeType != System.Xml.XmlNodeType.SignificantWhitespace)
                    {
                        if (reader.NodeType != System.Xml.XmlNodeType.CDATA)
                        {
                            break;
                        }
                        else
                        {
                            stringBuilder.Append(reader.Value);
                        }
                    }
                    else
                    {
                        stringBuilder.Append(reader.Value);
                    }
                }
                else
                {
                    stringBuilder.Append(reader.Value);
                }
                // End of input also ends the loop.
                if (!reader.Read()) break;
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
