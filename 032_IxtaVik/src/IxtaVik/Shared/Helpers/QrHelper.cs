using System;
using System.Linq;
using ObbenixBCL.ISO11649;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;

namespace IxtaVik.Shared.Helpers;

/// <summary>
/// The rules of a QR bill's account, reference and amount: a QR-IBAN (a Swiss or Liechtenstein
/// IBAN whose bank part lies from 30000 to 31999) takes only a QR reference (27 digits, the last
/// the ESR check digit); any other account takes no reference or an RF creditor reference. The
/// amount lies from 0 (open) to 999 999 999.99.
/// </summary>
public static class QrHelper
{
    public static bool IsQrIban(string account)
    {
        string iban = (account ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
        return iban.Length == 21 && (iban.StartsWith("CH", StringComparison.Ordinal) || iban.StartsWith("LI", StringComparison.Ordinal))
            && int.TryParse(iban.Substring(4, 5), out int iid) && iid >= 30000 && iid <= 31999;
    }

    /// <summary>NoError, or what is wrong with the reference (or the amount) for this account.</summary>
    public static TzCommandError ValidateQrReference(string account, string reference, decimal amount)
    {
        if (amount < 0m || amount > 999999999.99m)
            return TzCommandError.CHECK_DIGIT_INVALID_AMOUNT;

        string compact = (reference ?? string.Empty).Replace(" ", string.Empty);
        if (IsQrIban(account))
        {
            if (compact.Length != 27 || !compact.All(char.IsDigit))
                return TzCommandError.ESR_INVALID_REFERENCE_NUM;
            return ESRCheckDigit.CheckESR(compact) ? TzCommandError.NoError : TzCommandError.CHECK_DIGIT_INVALID_REFERENCE_NUM;
        }

        if (compact.Length == 0)
            return TzCommandError.NoError;
        if (!compact.StartsWith("RF", StringComparison.OrdinalIgnoreCase))
            return TzCommandError.ESR_INVALID_REFERENCE_NUM;
        return CreditorReference.ValidateRfReference(compact) ? TzCommandError.NoError : TzCommandError.ESRInputWrongRfPayslipCheckDigit;
    }
}
