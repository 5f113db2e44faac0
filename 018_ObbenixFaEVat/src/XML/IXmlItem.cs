/*
 * An item that can produce its own XmlElement.
 */
using System.Xml;

namespace Obbenix.Fa.EVat.XML;

public interface IXmlItem
{
    XmlElement GetXmlElement();
}
