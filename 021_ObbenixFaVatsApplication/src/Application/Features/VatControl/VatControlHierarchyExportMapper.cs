/*
 * Builds a filtered export model from a VatControlDto and renders it as XML. ToHierarchyExport
 * maps each section, subgroup, VAT group and total, and returns null for any part the
 * VatControlExportVisibility checks reject, so hidden parts are left out of the model. ToXml then
 * walks that model and writes an element only for each part that is present. All numbers are
 * written as text through VatControlExportDecimalFormat.ToVatExportString.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal static class VatControlHierarchyExportMapper
{
    public static VatControlHierarchyExport ToHierarchyExport(this VatControlDto vatControl)
    {
        // Only totals accepted by IsTotalVisible are kept. Each one keeps its caption and value.
        List<ExportTotal> totals = vatControl.Totals
            .Where(VatControlExportVisibility.IsTotalVisible)
            .Select(static total => new ExportTotal(total.Caption, total.Value))
            .ToList();

        // An empty totals list becomes null, so the model has no Totals entry at all. This matches
        // the guard in ToXml.
        return new VatControlHierarchyExport(
            vatControl.SalesTaxSection.ToExportSection(),
            vatControl.InputTaxSection.ToExportSection(),
            vatControl.AcquisitionTaxSection.ToExportSection(),
            vatControl.NoVatSection.ToExportSection(),
            totals.Count > 0 ? totals : null);
    }

    private static ExportTaxSection? ToExportSection(this SalesTaxSectionDto? section)
    {
        // A section that is missing or not visible maps to null, and its element is then left out
        // of the XML. The sales-tax and acquisition-tax mappers apply the same rule.
        if (section is null
            || !VatControlExportVisibility.IsSectionVisible(section.TotalAmounts, section.VatAmounts))
        {
            return null;
        }

        return new ExportTaxSection(
            section.TotalAmounts,
            ToExportVatGroups(section.VatAmounts));
    }

    private static ExportTaxSection? ToExportSection(this AcquisitionTaxSectionDto? section)
    {
        if (section is null
            || !VatControlExportVisibility.IsSectionVisible(section.TotalAmounts, section.VatAmounts))
        {
            return null;
        }

        return new ExportTaxSection(
            section.TotalAmounts,
            ToExportVatGroups(section.VatAmounts));
    }

    private static ExportInputTaxSection? ToExportSection(this InputTaxSectionDto? section)
    {
        if (section is null)
        {
            return null;
        }

        // The four subgroups are mapped before the visibility test because the test below depends
        // on their results.
        var materialAndServiceCostsSection = section.MaterialAndServiceCostsSection.ToExportSubGroup();
        var operatingExpensesSection = section.OperatingExpensesSection.ToExportSubGroup();
        var adjustmentsAndReductionsSection = section.AdjustmentsAndReductionsSection.ToExportSubGroup();
        var noCategorySection = section.NoCategorySection.ToExportSubGroup();

        // The section is dropped only when its own amounts are hidden and all four subgroups map
        // to null. For example, if the section's own amounts are hidden but the operating-expenses
        // subgroup is visible, the section is kept. It still carries its TotalAmounts, and its VAT
        // groups may be null.
        if (!VatControlExportVisibility.IsSectionVisible(section.TotalAmounts, section.VatAmounts)
            && materialAndServiceCostsSection is null
            && operatingExpensesSection is null
            && adjustmentsAndReductionsSection is null
            && noCategorySection is null)
        {
            return null;
        }

        return new ExportInputTaxSection(
            section.TotalAmounts,
            ToExportVatGroups(section.VatAmounts),
            materialAndServiceCostsSection,
            operatingExpensesSection,
            adjustmentsAndReductionsSection,
            noCategorySection);
    }

    private static ExportSubGroup? ToExportSubGroup(this VatSubGroup? subGroup)
    {
        // There is no separate null check here. The member access below runs only when
        // IsSubGroupVisible returns true for the value passed in, which may be null.
        if (!VatControlExportVisibility.IsSubGroupVisible(subGroup))
        {
            return null;
        }

        return new ExportSubGroup(
            subGroup.TotalAmounts,
            ToExportVatGroups(subGroup.VatAmounts));
    }

    private static ExportNoVatSection? ToExportSection(this NoVatSectionDto? section)
    {
        if (section is null
            || !VatControlExportVisibility.IsNoVatSectionVisible(
                section.TotalAmounts,
                section.AccountSummaries))
        {
            return null;
        }

        // Accounts are not filtered one by one. Once the section passes IsNoVatSectionVisible,
        // every account summary is mapped.
        return new ExportNoVatSection(
            section.ItemCaption,
            section.TotalAmounts,
            section.AccountSummaries
                .Select(ToExportAccount)
                .ToList());
    }

    private static IReadOnlyList<ExportVatGroup>? ToExportVatGroups(
        IReadOnlyList<VatSummary> vatAmounts)
    {
        // Only the VAT amounts returned by VisibleVatAmounts become groups. Each group maps all of
        // its account summaries without further filtering.
        List<ExportVatGroup> groups = VatControlExportVisibility.VisibleVatAmounts(vatAmounts)
            .Select(vat => new ExportVatGroup(
                vat.Code,
                vat.TotalAmounts,
                vat.AccountSummaries.Select(ToExportAccount).ToList()))
            .ToList();

        // Null rather than an empty list. A section with no visible VAT groups therefore gets no
        // VatGroups element.
        return groups.Count > 0 ? groups : null;
    }

    private static ExportAccount ToExportAccount(AccountSummary account)
    {
        return new ExportAccount(
            account.Code,
            account.Rate,
            account.Quote,
            account.Amounts);
    }

    /// <summary>
    /// Sections are appended in a fixed order: sales tax, input tax, acquisition tax, no-VAT, then
    /// totals. A null section produces no element.
    /// </summary>
    public static XElement ToXml(this VatControlHierarchyExport export)
    {
        var root = new XElement("VatControl");

        if (export.SalesTaxSection is { } salesTax)
        {
            root.Add(new XElement(
                "SalesTaxSection",
                SectionBodyXml(salesTax.TotalAmounts, salesTax.VatAmounts)));
        }

        if (export.InputTaxSection is { } inputTax)
        {
            // The input-tax element holds its own Amounts and VatGroups first. Each present
            // subgroup is then appended after them, in the order written below.
            var inputTaxSection = new XElement(
                "InputTaxSection",
                SectionBodyXml(inputTax.TotalAmounts, inputTax.VatAmounts));

            if (inputTax.MaterialAndServiceCostsSection is { } mat)
            {
                inputTaxSection.Add(new XElement(
                    "MaterialAndServiceCostsSection",
                    SectionBodyXml(mat.TotalAmounts, mat.VatAmounts)));
            }

            if (inputTax.OperatingExpensesSection is { } ope)
            {
                inputTaxSection.Add(new XElement(
                    "OperatingExpensesSection",
                    SectionBodyXml(ope.TotalAmounts, ope.VatAmounts)));
            }

            if (inputTax.AdjustmentsAndReductionsSection is { } adj)
            {
                inputTaxSection.Add(new XElement(
                    "AdjustmentsAndReductionsSection",
                    SectionBodyXml(adj.TotalAmounts, adj.VatAmounts)));
            }

            if (inputTax.NoCategorySection is { } noCat)
            {
                inputTaxSection.Add(new XElement(
                    "NoCategorySection",
                    SectionBodyXml(noCat.TotalAmounts, noCat.VatAmounts)));
            }

            root.Add(inputTaxSection);
        }

        if (export.AcquisitionTaxSection is { } acquisitionTax)
        {
            root.Add(new XElement(
                "AcquisitionTaxSection",
                SectionBodyXml(acquisitionTax.TotalAmounts, acquisitionTax.VatAmounts)));
        }

        if (export.NoVatSection is { } noVat)
        {
            // The ItemCaption text is written as is. The Accounts element is always written here,
            // even if the list is empty.
            root.Add(new XElement(
                "NoVatSection",
                new XElement("ItemCaption", noVat.ItemCaption),
                AmountsXml(noVat.TotalAmounts),
                new XElement(
                    "Accounts",
                    noVat.AccountSummaries.Select(AccountXml))));
        }

        // Checks both for null and for an empty list, so an empty Totals element is never written.
        if (export.Totals is { Count: > 0 } totals)
        {
            root.Add(new XElement(
                "Totals",
                totals.Select(TotalXml)));
        }

        return root;
    }

    /// <summary>
    /// Amounts is always yielded. VatGroups is yielded only when there is at least one group. This
    /// is a lazy iterator, which the enclosing XElement constructor enumerates as it adds the
    /// content.
    /// </summary>
    private static IEnumerable<XElement> SectionBodyXml(
        Amounts totalAmounts,
        IReadOnlyList<ExportVatGroup>? vatAmounts)
    {
        yield return AmountsXml(totalAmounts);

        if (vatAmounts is { Count: > 0 })
        {
            yield return new XElement(
                "VatGroups",
                vatAmounts.Select(VatGroupXml));
        }
    }

    private static XElement VatGroupXml(ExportVatGroup vat)
    {
        // Code is written as is. Amounts and every account follow it, and the accounts are nested
        // under a single Accounts element.
        return new XElement(
            "VatGroup",
            new XElement("Code", vat.Code),
            AmountsXml(vat.TotalAmounts),
            new XElement(
                "Accounts",
                vat.AccountSummaries.Select(AccountXml)));
    }

    private static XElement AccountXml(ExportAccount account)
    {
        // Rate and Quote go through the same decimal formatter as the amounts. Code is written
        // unformatted.
        return new XElement(
            "Account",
            new XElement("Code", account.Code),
            new XElement("Rate", VatControlExportDecimalFormat.ToVatExportString(account.Rate)),
            new XElement("Quote", VatControlExportDecimalFormat.ToVatExportString(account.Quote)),
            AmountsXml(account.Amounts));
    }

    private static XElement AmountsXml(Amounts amounts)
    {
        // Writes four children in a fixed order: net, VAT, calculated VAT and difference. Every
        // Amounts element in the export uses this layout.
        return new XElement(
            "Amounts",
            new XElement(
                "NetAmount",
                VatControlExportDecimalFormat.ToVatExportString(amounts.NetAmount)),
            new XElement(
                "VatAmount",
                VatControlExportDecimalFormat.ToVatExportString(amounts.VatAmount)),
            new XElement(
                "CalculatedVatAmount",
                VatControlExportDecimalFormat.ToVatExportString(amounts.CalculatedVatAmount)),
            new XElement(
                "VatAmountDifference",
                VatControlExportDecimalFormat.ToVatExportString(amounts.VatAmountDifference)));
    }

    private static XElement TotalXml(ExportTotal total)
    {
        // A total writes only a caption plus net and VAT amounts. It has no calculated-VAT or
        // difference fields, unlike the Amounts layout used elsewhere.
        return new XElement(
            "Total",
            new XElement("Caption", total.Caption),
            new XElement(
                "NetAmount",
                VatControlExportDecimalFormat.ToVatExportString(total.Value.NetAmount)),
            new XElement(
                "VatAmount",
                VatControlExportDecimalFormat.ToVatExportString(total.Value.VatAmount)));
    }
}
