namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Represents an export-friendly No-VAT section.
/// </summary>
/// <param name="ItemCaption">
/// The item caption.
/// </param>
/// <param name="TotalAmounts">
/// The total amounts for the section.
/// </param>
/// <param name="AccountSummaries">
/// The account summaries for the section.
/// </param>
internal record ExportNoVatSection(
    string ItemCaption,
    Amounts TotalAmounts,
    IReadOnlyList<ExportAccount> AccountSummaries);
