/*
 * Keeps amounts whose effective VAT is sales tax. The section stays visible when empty in domestic
 * currency, but in foreign currency it needs amounts to be shown.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;

public class SalesTaxSection(
    IEnumerable<VatAccountAmount> vatAccountAmounts,
    VatControlSectionContext context)
    : VatControlSectionBase(vatAccountAmounts, context)
{
    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.SalesTax;

    protected override VatControlVisibilityState ResolveState() =>
        VatControlVisibilityState.Of(HasAmounts || !Context.IsForeignCurrency);
}
