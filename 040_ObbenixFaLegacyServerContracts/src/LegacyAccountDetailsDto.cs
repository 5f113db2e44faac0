namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>Account details.</summary>
/// <param name="Id">Account ID.</param>
/// <param name="Code">Account code.</param>
/// <param name="Name">Account name.</param>
/// <param name="Type">Account type.</param>
/// <param name="IsInactive">True when the account is inactive.</param>
/// <param name="RequiredVatId">Required VAT ID.</param>
/// <param name="RequiredVatCode">Required VAT code.</param>
/// <param name="StartingBalance">Starting balance.</param>
/// <param name="StartingBalanceFc">Starting balance in FC.</param>
/// <param name="CurrencyCode">Currency code.</param>
public record LegacyAccountDetailsDto(
    int Id,
    string Code,
    string Name,
    int Type,
    bool IsInactive,
    int RequiredVatId,
    string RequiredVatCode,
    decimal StartingBalance,
    decimal StartingBalanceFc,
    string CurrencyCode);
