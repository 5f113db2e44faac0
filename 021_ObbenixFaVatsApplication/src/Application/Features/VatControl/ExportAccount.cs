namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Represents an export-friendly account summary.
/// </summary>
/// <param name="Code">
/// The account code.
/// </param>
/// <param name="Rate">
/// The applied rate.
/// </param>
/// <param name="Quote">
/// The quote or unit value.
/// </param>
/// <param name="Amounts">
/// The amounts associated with the account.
/// </param>
internal record ExportAccount(
    string Code,
    decimal Rate,
    decimal Quote,
    Amounts Amounts);
