/*
 * Gives the shared rate-based builder the net-rate declaration, method and validator types, with
 * plain rate and turnover pairs as entries.
 */
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Classes.CommonTypes;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Transformation;

public class NetTaxRateVATDeclarationBuilder : TaxRateVATDeclarationBuilder<NetTaxRateVATDeclaration, NetTaxRateMethod, NetTaxRateVATDeclarationValidator, TurnoverTaxRate>
{
}
