namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Represents an export-friendly total entry.
/// </summary>
/// <param name="Caption">
/// The total caption.
/// </param>
/// <param name="Value">
/// The total value.
/// </param>
internal record ExportTotal(
    string Caption,
    TotalAmounts Value);
