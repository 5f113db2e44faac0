namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Represents an export-friendly VAT group within a subgroup.
/// </summary>
/// <param name="Code">
/// The VAT group code.
/// </param>
/// <param name="TotalAmounts">
/// The total amounts associated with the VAT group.
/// </param>
/// <param name="AccountSummaries">
/// The account summaries grouped by the VAT group.
/// </param>
internal record ExportVatGroup(
    string Code,
    Amounts TotalAmounts,
    IReadOnlyList<ExportAccount> AccountSummaries);
