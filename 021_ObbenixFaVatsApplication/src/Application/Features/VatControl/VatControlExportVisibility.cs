/*
 * Decides which parts of a VAT control count as visible for export. An Amounts value is empty when
 * all four of its figures are zero. Sections and subgroups are visible when they have nonempty
 * totals or nonempty children. Totals are visible based on their state alone.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal static class VatControlExportVisibility
{
    public static bool IsEmpty(this Amounts amounts)
    {
        return amounts.NetAmount == 0
               && amounts.VatAmount == 0
               && amounts.CalculatedVatAmount == 0
               && amounts.VatAmountDifference == 0;
    }

    public static IReadOnlyList<VatSummary> VisibleVatAmounts(this IReadOnlyList<VatSummary> vatAmounts)
    {
        return vatAmounts.Where(vat => !vat.TotalAmounts.IsEmpty()).ToList();
    }

    /// <summary>
    /// A section with all-zero totals stays visible if any VAT code has nonzero totals, for example
    /// two codes of +100 and -100 that cancel out.
    /// </summary>
    public static bool IsSectionVisible(Amounts totalAmounts, IReadOnlyList<VatSummary> vatAmounts)
    {
        if (!totalAmounts.IsEmpty())
        {
            return true;
        }

        return vatAmounts.Any(vat => !vat.TotalAmounts.IsEmpty());
    }

    public static bool IsNoVatSectionVisible(Amounts totalAmounts, IReadOnlyList<AccountSummary> accounts)
    {
        return !totalAmounts.IsEmpty() || accounts.Any(account => !account.Amounts.IsEmpty());
    }

    /// <summary>
    /// Both conditions must hold, so a Visible subgroup with nothing nonzero is hidden.
    /// </summary>
    public static bool IsSubGroupVisible(VatSubGroup subGroup)
    {
        return subGroup.State == VatControlVisibilityState.Visible
               && IsSectionVisible(subGroup.TotalAmounts, subGroup.VatAmounts);
    }

    /// <summary>
    /// No amounts are checked, so a Visible total whose figures are all zero still shows.
    /// </summary>
    public static bool IsTotalVisible(VatControlTotalDto total)
    {
        return total.State == VatControlVisibilityState.Visible;
    }
}
