/*
 * Records for a structured VAT control export: optional sales, input, acquisition and no-VAT
 * sections, plus a list of totals.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal record VatControlHierarchyExport(
    ExportTaxSection? SalesTaxSection,
    ExportInputTaxSection? InputTaxSection,
    ExportTaxSection? AcquisitionTaxSection,
    ExportNoVatSection? NoVatSection,
    IReadOnlyList<ExportTotal> Totals);

internal record ExportTaxSection(
    Amounts TotalAmounts,
    IReadOnlyList<ExportVatGroup> VatAmounts);
