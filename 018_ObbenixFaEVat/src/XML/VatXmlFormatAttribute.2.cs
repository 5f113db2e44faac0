/*
 * Property-level format string, as used on the GeneralInformation reporting dates.
 */
namespace Obbenix.Fa.EVat.XML;

[AttributeUsage(AttributeTargets.Property)]
public class VatXmlFormatAttribute : Attribute
{
    public string Format { get; set; } = null!;
}
