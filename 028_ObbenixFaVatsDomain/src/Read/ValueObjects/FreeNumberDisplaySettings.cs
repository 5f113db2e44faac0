/*
 * Picks, per debtor or creditor role, whether a party or invoice number shows its free-text value
 * or its invariant-culture integer.
 */
using System.Globalization;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record FreeNumberDisplaySettings(
    bool UseDebtorFreePartyNumber,
    bool UseDebtorFreeInvoiceNumber,
    bool UseCreditorFreePartyNumber,
    bool UseCreditorFreeInvoiceNumber)
{
    /// <summary>
    /// A selected but blank free number gives null, not the integer: with the creditor flag set,
    /// free number " " and invoiceNumber 42, the result is null.
    /// </summary>
    public string? DisplayInvoiceNumber(PersonRole personRole, int? invoiceNumber, string? freeInvoiceNumber) =>
        UseFreeNumber(personRole, UseDebtorFreeInvoiceNumber, UseCreditorFreeInvoiceNumber)
            ? Normalize(freeInvoiceNumber)
            : invoiceNumber?.ToString(CultureInfo.InvariantCulture);

    public string? DisplayPartyNumber(PersonRole personRole, int? partyNumber, string? partyFreeNumber) =>
        UseFreeNumber(personRole, UseDebtorFreePartyNumber, UseCreditorFreePartyNumber)
            ? Normalize(partyFreeNumber)
            : partyNumber?.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// A role that is neither Debtor nor Creditor gives false, so the integer is shown.
    /// </summary>
    private static bool UseFreeNumber(PersonRole personRole, bool debtorFlag, bool creditorFlag) =>
        (personRole == PersonRole.Debtor && debtorFlag)
        || (personRole == PersonRole.Creditor && creditorFlag);

    private static string? Normalize(string? freeNumber) =>
        string.IsNullOrWhiteSpace(freeNumber) ? null : freeNumber;
}
