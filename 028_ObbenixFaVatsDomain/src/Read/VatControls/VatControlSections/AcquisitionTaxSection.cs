/*
 * Keeps the amounts whose effective VAT, resolved by the base class from each amount's VAT and
 * date, is acquisition tax, and shows the section only when it has amounts.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;

public class AcquisitionTaxSection(
    IEnumerable<VatAccountAmount> vatAccountAmounts,
    VatControlSectionContext context)
    : VatControlSectionBase(vatAccountAmounts, context)
{
    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.AcquisitionTax;
}
