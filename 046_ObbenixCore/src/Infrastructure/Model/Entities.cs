using System;
using System.Collections.Generic;

namespace Obbenix.Core.Infrastructure.Model
{
    /// <summary>A client's default settings: its configuration XML and key currency.</summary>
    public class IsDefault
    {
        public int DefaultID { get; set; }
        /// <summary>
        /// ClientDataProvider reads this with SingleAsync per client, so each client needs exactly
        /// one row; none or several throw.
        /// </summary>
        public int ClientFID { get; set; }
        /// <summary>
        /// Read through ConfigHelper.ExtractXml, so empty or malformed text counts as no
        /// configuration.
        /// </summary>
        public string ClientConfig { get; set; }
        public int DefCurrencyFID { get; set; }
        public Currency DefaultCurrency { get; set; }
    }

    public class Currency
    {
        public int CurrencyID { get; set; }
        /// <summary>
        /// EF maps the property name to the column of that name, so renaming it, even just its
        /// case, changes the column that is read.
        /// </summary>
        public int clientFID { get; set; }
        public string IsoCode { get; set; }
        public int Decimals { get; set; }
    }

    /// <summary>Rate of a currency in the key currency from DateFrom on.</summary>
    public class CurrencyRate
    {
        public int CurrencyRateID { get; set; }
        /// <summary>
        /// No navigation; queries join to Currency on this key and the client's ISO code.
        /// </summary>
        public int CurrencyFID { get; set; }
        public DateTime DateFrom { get; set; }
        /// <summary>
        /// GetCurrencyRates returns the rows with DateFrom up to a given date, oldest first.
        /// </summary>
        public decimal Rate { get; set; }
    }

    public class FiscalYear
    {
        public int FiscalYearID { get; set; }
        public int ClientFID { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
    }

    /// <summary>An account of the chart of accounts; ImportTemplate is the JSON of its bank file template.</summary>
    public class Account
    {
        public int AccountID { get; set; }
        public int ClientFID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int CurrencyFID { get; set; }
        public Currency Currency { get; set; }
        /// <summary>
        /// Null when the account has no template.
        /// </summary>
        public string? ImportTemplate { get; set; }
    }

    public class BankAccount
    {
        public int BankAccountID { get; set; }
        public int ClientFID { get; set; }
        public string Name { get; set; }
        public string AccountNum { get; set; }
        public string IBAN { get; set; }
        /// <summary>
        /// Passed unchanged to the BankAccount DTO next to IBAN.
        /// </summary>
        public string AltIBAN { get; set; }
        public int AccountFID { get; set; }
        /// <summary>
        /// Loaded only through Include; the bank account provider reads Account.Currency and needs
        /// both levels included.
        /// </summary>
        public Account Account { get; set; }
    }

    /// <summary>A VAT rate valid from DateFrom; Rate and Quota in percent.</summary>
    public class VatRate
    {
        public int VatRateID { get; set; }
        public int ClientFID { get; set; }
        public string Code { get; set; }
        public decimal Rate { get; set; }
        public decimal Quota { get; set; }
        public bool IsInclusive { get; set; }
        public DateTime DateFrom { get; set; }
    }

    /// <summary>One booked posting with its transaction's data, as the synchronization reads it.</summary>
    public class Posting
    {
        public Guid PostingID { get; set; }
        /// <summary>
        /// Postings of one transaction share this value; GetByTransactionId selects by it.
        /// </summary>
        public Guid TransactionFID { get; set; }
        public int ClientFID { get; set; }
        public string AccountCode { get; set; }
        public string ContraAccountCode { get; set; }
        public string VatCode { get; set; }
        public string Text { get; set; }
        public bool IsDebit { get; set; }
        public decimal Amount { get; set; }
        public decimal AmountFc { get; set; }
        public decimal ExchangeRate { get; set; }
        public string CurrencyCode { get; set; }
        public DateTime Date { get; set; }
        public int DocNum { get; set; }
        public string ReferenceNumber { get; set; }
        public bool IsConfirmed { get; set; }
        /// <summary>
        /// Every PostingsProvider query leaves out rows with this set.
        /// </summary>
        public bool IsDeleted { get; set; }
    }

    /// <summary>A stored bank statement report; its file is FileFID.</summary>
    public class CamtReport
    {
        public int CamtReportID { get; set; }
        public int ClientFID { get; set; }
        public Guid FileFID { get; set; }
        public string BankAccount { get; set; }
        public string IBAN { get; set; }
        public int Type { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public DateTime CreationDate { get; set; }
        public bool Processed { get; set; }
    }

    public class File
    {
        public Guid FileID { get; set; }
        public int ClientFID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The whole content is loaded with the entity.
        /// </summary>
        public byte[] Content { get; set; }
        public DateTime CreationDate { get; set; }
    }

    /// <summary>A report definition; FK_Client / FK_FYear -1 when it doesn't depend on them.</summary>
    public class Report
    {
        public Guid ReportID { get; set; }
        public int ClientFID { get; set; }
        public int FiscalYearFID { get; set; }
        public bool ClientManaged { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
        public bool WithoutFrame { get; set; }
        public bool ShowProperties { get; set; }
        public int Version { get; set; }
        public string? FileContent { get; set; }
    }

    public class StandingOrder
    {
        public int StandingOrderID { get; set; }
        public int ClientFID { get; set; }
        public string Name { get; set; }
        public int OrderType { get; set; }
        public bool IsDebit { get; set; }
        public int Periodicity { get; set; }
        public int Recurrence { get; set; }
        public DateTime StartDate { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Both null when the order has no currency of its own; the Currency relationship is
        /// optional.
        /// </summary>
        public decimal? AmountFc { get; set; }
        public decimal ExchangeRate { get; set; }
        public int? CurrencyFID { get; set; }
        public Currency? Currency { get; set; }
        /// <summary>
        /// Starts as an empty list so that invoices can be added to a new order; the context
        /// deletes the links together with the order.
        /// </summary>
        public ICollection<StandingOrderInvoice> StandingOrderInvoices { get; set; } = new List<StandingOrderInvoice>();
    }

    public class StandingOrderInvoice
    {
        public int StandingOrderInvoiceID { get; set; }
        public int StandingOrderFID { get; set; }
        public Guid InvoiceFID { get; set; }
        public Invoice Invoice { get; set; }
    }

    /// <summary>An invoice with the values the core reads from it.</summary>
    public class Invoice
    {
        public Guid InvoiceID { get; set; }
        public int ClientFID { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime InvoiceDate { get; set; }
        public int PersonRoleFID { get; set; }
        public int InvoiceNum { get; set; }
        public string Text { get; set; }
        public string PaymethodAccountCode { get; set; }
        public string PayslipCode { get; set; }
        public int PayMethodID { get; set; }
        public string CurrencyCode { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalAmountFC { get; set; }
        /// <summary>
        /// Nullable, unlike TotalAmount and TotalAmountFC.
        /// </summary>
        public decimal? ExchangeRate { get; set; }
        public int CurrencyUnit { get; set; }
        public int PayTermFID { get; set; }
        /// <summary>
        /// This entity type lives in Obbenix.Core.Data.Model, not in this namespace.
        /// </summary>
        public Data.Model.PayTerm PayTerm { get; set; }
        public bool IsPaid { get; set; }
        public string StatusText { get; set; }
        public decimal DiscountAmount { get; set; }
        public bool isDiscountSwissRounded { get; set; }
        public decimal NotConfirmedBalance { get; set; }
        public decimal FcNotConfirmedBalance { get; set; }
    }

    /// <summary>An invoice that has payments booked on it.</summary>
    public class InvoiceBalance
    {
        /// <summary>
        /// Also the key, so there is at most one row per invoice.
        /// </summary>
        public Guid InvoiceFID { get; set; }
    }

    /// <summary>An account of a debtor or creditor.</summary>
    public class CDAccount
    {
        public int CDAccountID { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A posting on a debtor or creditor account, linked to the invoice it belongs to.</summary>
    public class CDPosting
    {
        public Guid CDPostingID { get; set; }
        public int CDAccountFID { get; set; }
        public Guid CorrespondingInvoiceFid { get; set; }
        public Guid PostingRecordFID { get; set; }
        public PostingRecord PostingRecord { get; set; }
        public bool IsDiscountPosting { get; set; }
        public bool IsContraBooking { get; set; }
        public bool IsCorrectionTypePosting { get; set; }
        public bool IsIncomingPayment { get; set; }
        public int? AccountVcFID { get; set; }
        public string ComparisonKey { get; set; }
    }

    /// <summary>The amounts of a debtor or creditor posting; SortedFID is set on postings merged into another.</summary>
    public class PostingRecord
    {
        public Guid PostingRecordID { get; set; }
        public int CurrencyFID { get; set; }
        /// <summary>
        /// Null on a record that hasn't been merged into another.
        /// </summary>
        public int? SortedFID { get; set; }
        public decimal? Amount { get; set; }
        public decimal? AmountVc { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string Text { get; set; }
        public string CGLAccountCode { get; set; }
        public int? CGLCultureTypeID { get; set; }
        public decimal? DiscBaseAmount { get; set; }
        public decimal? DiscBaseAmountVc { get; set; }
        public decimal? DiscAmount { get; set; }
        public decimal? DiscAmountVc { get; set; }
    }
}
