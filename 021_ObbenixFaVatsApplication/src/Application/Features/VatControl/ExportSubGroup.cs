namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Represents an export-friendly VAT subgroup within a taxpayer section.
/// </summary>
/// <param name="TotalAmounts">
/// The total amounts for the subgroup.
/// </param>
/// <param name="VatAmounts">
/// The VAT amounts for the subgroup.
/// </param>
internal record ExportSubGroup(
    Amounts TotalAmounts,
    IReadOnlyList<ExportVatGroup> VatAmounts);
