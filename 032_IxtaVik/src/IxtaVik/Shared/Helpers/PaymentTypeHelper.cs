/*
 * Checks payment types against a fixed set of five restricted types. Restricted types are accepted
 * only for documents dated on or before TzTypesSettings.EsrLastDate; all other types are always
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik.Shared.Helpers;

public static class PaymentTypeHelper
{
    private static readonly HashSet<TzPaymentType> _unsupportedPaymentTypes =
        [TzPaymentType.ESR, TzPaymentType.RoterESBank, TzPaymentType.RoterESPost, TzPaymentType.RoterESTreuhand, TzPaymentType.Postmandant];

    /// <summary>
    /// Returns null when the row's type is not restricted, which lets callers tell "no restriction"
    /// apart from a date-based true or false.
    /// </summary>
    public static bool? IsPaymethodSupported(this DataRow dr, DateTime docDate)
    {
        if (_unsupportedPaymentTypes.Contains(dr.GetSafeValue<TzPaymentType>(TzInvoiceFrnFilter.payTypeFID, TzPaymentType.None)))
        {
            return docDate <= TzTypesSettings.EsrLastDate;
        }
        return null;
    }

    public static bool IsPaymethodSupported(TzPaymentType payType, DateTime docDate)
    {
        return !_unsupportedPaymentTypes.Contains(payType) || docDate <= TzTypesSettings.EsrLastDate;
    }

    public static bool IsPaymethodSupported(TzPaymentType payType)
    {
        return !_unsupportedPaymentTypes.Contains(payType);
    }

    public static bool IsEsrPaymethodSupported(DateTime docDate)
    {
        return docDate <= TzTypesSettings.EsrLastDate;
    }
}
