/*
 * Turns a VatSource into a concrete VATDeclaration variant.
 */
using Obbenix.Fa.EVat.Classes;

namespace Obbenix.Fa.EVat.Transformation;

public interface IVatDeclarationBuilder
{
    VATDeclaration CreateDeclaration(VatSource source);
}
