/*
 * Posting carries one accounting entry between providers. It holds account, contra-account and VAT
 * codes, a debit flag, and amounts in key and foreign currency with their exchange rate. It also
 * holds ids linking it to a transaction, an optional invoice and the posting itself, plus type and
 * role codes kept as plain ints. Every member is a public settable property with no checks, so any
 * combination of values can be built. PostingText is a lighter type that pairs an account code and
 * a VAT code with a text.
 */
using System;

namespace Obbenix.Core.Application.Providers.Postings.DTO;

public class Posting
{
    #region Fld
    public string AccountCode { get; set; }
    public string ContraAccountCode { get; set; }
    public string VatCode { get; set; }

    public string Text { get; set; }

    public bool IsDebit { get; set; }

    public decimal Amount { get; set; }
    public decimal FcAmount { get; set; }
    public decimal VatAmount { get; set; }
    public decimal VatFcAmount { get; set; }
    public decimal ExchangeRate { get; set; }
    public string CurrencyCode { get; set; }

    public Guid TransactionId { get; set; }

    public Guid? InvoiceId { get; set; }

    public Guid PostingId { get; set; }

    public int DocNum { get; set; }

    public DateTime Date { get; set; }

    public int PostingType { get; set; }
    public int TransactionType { get; set; }
    public int PersonRoleFID { get; set; }
    public int PaymentTransactionType { get; set; }

    public string ReferenceNumber { get; set; }
    public string PartyName { get; set; }

    public string VatAccountCode { get; set; }
    public string VatAcquisitionAccountCode { get; set; }

    public bool IsConfirmed { get; set; }

    public bool IsDeleted { get; set; }
    public bool IsKeyCurrency { get; set; }
    public bool IsInvoiceKeyCurrency { get; set; }
    public string TransactionRawId { get; set; }
    #endregion
}

public class PostingText
{
    public string AccountCode { get; set; }
    public string VatCode { get; set; }
    public string Text { get; set; }
}
