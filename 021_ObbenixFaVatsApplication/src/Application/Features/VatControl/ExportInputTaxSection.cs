namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Represents the export-friendly Input Tax Section.
/// </summary>
/// <param name="TotalAmounts">
/// The total amounts for the section.
/// </param>
/// <param name="VatAmounts">
/// The VAT amounts for the section.
/// </param>
/// <param name="MaterialAndServiceCostsSection">
/// The Material and Service Costs subsection.
/// </param>
/// <param name="OperatingExpensesSection">
/// The Operating Expenses subsection.
/// </param>
/// <param name="AdjustmentsAndReductionsSection">
/// The Adjustments and Reductions subsection.
/// </param>
/// <param name="NoCategorySection">
/// The No Category subsection.
/// </param>
internal record ExportInputTaxSection(
    Amounts TotalAmounts,
    IReadOnlyList<ExportVatGroup> VatAmounts,
    ExportSubGroup MaterialAndServiceCostsSection,
    ExportSubGroup OperatingExpensesSection,
    ExportSubGroup AdjustmentsAndReductionsSection,
    ExportSubGroup NoCategorySection);
