namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>Account list item.</summary>
/// <param name="Id">Account ID.</param>
/// <param name="Code">Account code.</param>
/// <param name="Name">Account name.</param>
/// <param name="Type">Account type.</param>
/// <param name="RequiredVatId">VAT ID.</param>
/// <param name="CurrencyCode">Currency code.</param>
public record LegacyAccountDto(
    int Id,
    string Code,
    string Name,
    int Type,
    int RequiredVatId,
    string CurrencyCode);
