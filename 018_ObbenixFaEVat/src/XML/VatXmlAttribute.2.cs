/*
 * Class-level XML namespace and prefix, set on VATDeclaration and SendingApplication.
 */
namespace Obbenix.Fa.EVat.XML;

[AttributeUsage(AttributeTargets.Class)]
public class VatXmlAttribute : Attribute
{
    public string Namespace { get; set; } = null!;

    public string Prefix { get; set; } = null!;
}
