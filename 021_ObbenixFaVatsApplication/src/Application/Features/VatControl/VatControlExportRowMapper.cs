/*
 * Flattens a VAT control result into export rows, one per account summary. Sections are visited in
 * a fixed order: sales, then acquisition, then input tax (its own VAT codes followed by four
 * subgroups), then no-VAT. A section that is null adds no rows. VAT codes whose totals are all
 * zero are filtered out through VatControlExportVisibility. Subgroups whose state is not Visible
 * are skipped.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal static class VatControlExportRowMapper
{
    public static IReadOnlyList<VatControlExportRow> ToExportRows(this VatControlDto vatControl)
    {
        var rows = new List<VatControlExportRow>();

        if (vatControl.SalesTaxSection is { } salesTaxSection)
        {
            rows.AddRange(salesTaxSection.VatAmounts.ToExportRows(salesTaxSection.Name, null));
        }

        if (vatControl.AcquisitionTaxSection is { } acquisitionTaxSection)
        {
            rows.AddRange(acquisitionTaxSection.VatAmounts.ToExportRows(acquisitionTaxSection.Name, null));
        }

        if (vatControl.InputTaxSection is { } inputTaxSection)
        {
            rows.AddRange(inputTaxSection.VatAmounts.ToExportRows(inputTaxSection.Name, null));
            // Subgroup rows carry the input-tax section name as the group and the subgroup name as
            // SubGroupName. Rows built from the section's own VAT codes have a null SubGroupName,
            // which tells the two apart.
            rows.AddRange(inputTaxSection.MaterialAndServiceCostsSection.ToExportRows(inputTaxSection.Name));
            rows.AddRange(inputTaxSection.OperatingExpensesSection.ToExportRows(inputTaxSection.Name));
            rows.AddRange(inputTaxSection.AdjustmentsAndReductionsSection.ToExportRows(inputTaxSection.Name));
            rows.AddRange(inputTaxSection.NoCategorySection.ToExportRows(inputTaxSection.Name));
        }

        if (vatControl.NoVatSection is { } noVat)
        {
            // No-VAT accounts have no VAT code, so the section's ItemCaption fills the VatCode
            // column. Here accounts are not filtered by their amounts.
            rows.AddRange(
                noVat.AccountSummaries.Select(account =>
                    account.ToExportRow(noVat.Name, null, noVat.ItemCaption)));
        }

        return rows;
    }

    private static IEnumerable<VatControlExportRow> ToExportRows(this VatSubGroup subGroup, string groupName)
    {
        // Only the state is checked here. A Visible subgroup whose VAT totals are all zero still
        // yields no rows, because the VAT-code filter drops each of its codes.
        if (subGroup.State != VatControlVisibilityState.Visible)
        {
            return [];
        }

        return subGroup.VatAmounts.ToExportRows(groupName, subGroup.Name);
    }

    private static IEnumerable<VatControlExportRow> ToExportRows(
        this IReadOnlyList<VatSummary> vatAmounts,
        string groupName,
        string? subGroupName)
    {
        // A VAT code is kept when any of its total figures is nonzero. Each of its accounts then
        // becomes a row, including accounts whose own amounts are zero.
        return vatAmounts
            .VisibleVatAmounts()
            .SelectMany(vat =>
                vat.AccountSummaries.Select(account =>
                    account.ToExportRow(groupName, subGroupName, vat.Code)));
    }

    private static VatControlExportRow ToExportRow(
        this AccountSummary account,
        string groupName,
        string? subGroupName,
        string vatCode)
    {
        // Every decimal goes through the F4 invariant formatter, so a rate of 19 becomes
        // "19.0000".
        return new VatControlExportRow(
            GroupName: groupName,
            SubGroupName: subGroupName,
            VatCode: vatCode,
            AccountCode: account.Code,
            Rate: account.Rate.ToVatExportString(),
            Quote: account.Quote.ToVatExportString(),
            NetAmount: account.Amounts.NetAmount.ToVatExportString(),
            VatAmount: account.Amounts.VatAmount.ToVatExportString(),
            CalculatedVatAmount: account.Amounts.CalculatedVatAmount.ToVatExportString(),
            VatAmountDifference: account.Amounts.VatAmountDifference.ToVatExportString());
    }
}
