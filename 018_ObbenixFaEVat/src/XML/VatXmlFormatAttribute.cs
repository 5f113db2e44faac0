/*
 * Holds the DateTime format pattern that the serializer applies to a property.
 */
using System.Xml.Serialization;

namespace Obbenix.Fa.EVat.XML;

public class VatXmlFormatAttribute : Attribute
{
    public string Format { get; set; } = string.Empty;
}
