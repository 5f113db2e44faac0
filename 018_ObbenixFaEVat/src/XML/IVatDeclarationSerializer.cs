/*
 * Renders a VAT declaration as a string.
 */
using Obbenix.Fa.EVat.Classes;

namespace Obbenix.Fa.EVat.XML;

public interface IVatDeclarationSerializer
{
    string Serialize(VATDeclaration vatDeclaration);
}
