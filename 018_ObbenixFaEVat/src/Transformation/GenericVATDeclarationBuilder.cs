/*
 * Picks a concrete builder from the source and delegates to it. Non-simplified sources get the
 * effective method; simplified ones get the net-rate builder when the period ends before the
 * cutoff and the simple-rate builder otherwise.
 */
using Obbenix.Fa.EVat.Classes;

namespace Obbenix.Fa.EVat.Transformation;

public class GenericVATDeclarationBuilder : IVatDeclarationBuilder
{
    /// <summary>
    /// Only the date part of DateUntil is compared, so a period ending on the cutoff day itself
    /// goes to the simple-rate builder.
    /// </summary>
    public VATDeclaration CreateDeclaration(VatSource source)
        => (source.Simplified
            ? (source.DateUntil.Date < new DateTime(2025, 1, 1)
                ? (IVatDeclarationBuilder)new NetTaxRateVATDeclarationBuilder()
                : new SimpleTaxRateVATDeclarationBuilder()
                )
            : new EffectiveReportingVATDeclarationBuilder()
        ).CreateDeclaration(source);
}
