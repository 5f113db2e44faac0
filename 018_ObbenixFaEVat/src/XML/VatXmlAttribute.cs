/*
 * Attribute naming the XML namespace and prefix for a type's elements; its Equals compares two
 * instances by exactly these two values.
 */
using System.Xml.Serialization;

namespace Obbenix.Fa.EVat.XML;

public class VatXmlAttribute : Attribute, IEqualityComparer<VatXmlAttribute>
{
    public string Namespace { get; set; }

    public string Prefix { get; set; }

    public bool Equals(VatXmlAttribute x, VatXmlAttribute y)
    {
        return x?.Namespace == y?.Namespace && x?.Prefix == y?.Prefix;
    }

    public int GetHashCode(VatXmlAttribute obj)
    {
        return obj.GetHashCode();
    }
}
