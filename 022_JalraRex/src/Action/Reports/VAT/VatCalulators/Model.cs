using System;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;

namespace JalraRex.Action.Reports.VAT.VatCalulators.Model
{
    /// <summary>A VAT code (the VAT row's id and code).</summary>
    public record Vat(int Id, string Code);

    /// <summary>A VAT rate in percent and the quote (the deductible share, in percent, 100 = all).</summary>
    public record Rate(decimal Value, decimal Quote)
    {
        public static Rate Empty { get; } = new Rate(0m, 100m);
    }

    /// <summary>A net amount with its VAT at a rate.</summary>
    public record Amount(decimal NetAmount, decimal VatAmount, Rate Rate)
    {
        public static Amount Zero(Rate rate) => new Amount(0m, 0m, rate);

        /// <summary>The amount with its VAT calculated anew from the net amount and the rate (to the cent).</summary>
        public Amount Calculate() => new Amount(NetAmount, TzFormat.CalcVATAmount(NetAmount, Rate.Value, Rate.Quote, false, false, out _, out _), Rate);

        public static Amount operator +(Amount a, Amount b) => new Amount(a.NetAmount + b.NetAmount, a.VatAmount + b.VatAmount, a.Rate);

        public static Amount operator -(Amount a, Amount b) => new Amount(a.NetAmount - b.NetAmount, a.VatAmount - b.VatAmount, a.Rate);
    }

    /// <summary>A currency with its unit (the number of units a rate is given for, e.g. 100 JPY).</summary>
    public record Currency(int Id, string Code, decimal Unit);

    public record ExchangeRate(decimal Rate);

    public record Account(int Id, string Name, string Code);

    /// <summary>The party of an invoice by its number and free number.</summary>
    public record Party(int Num, string FreeNum);

    /// <summary>The invoice a posting belongs to.</summary>
    public record Invoice(Guid Id, int Num, string FreeNum, string PartnerName, TzPersonRole PersonRole, Party Party, DateTime DueDate,
        decimal NetAmount, decimal GrossAmount, Currency Currency, ExchangeRate ExchangeRate, Vat Vat)
    {
        /// <summary>No invoice: the posting was booked without one.</summary>
        public static Invoice Empty => null;
    }

    /// <summary>
    /// A posting with VAT: its amount (net and VAT, in the client's currency), the gross amount,
    /// the VAT currency with the exchange rate, the VAT code and the invoice it belongs to.
    /// </summary>
    public class Posting(Account account, Amount amount, Amount grossAmount, Currency currency, ExchangeRate exchangeRate, bool locked,
        string reconcileState, Vat vat, DateTime date, Invoice invoice, TzPostingType type, int id)
    {
        public Account Account { get; } = account;
        public Amount Amount { get; init; } = amount;
        public Amount GrossAmount { get; } = grossAmount;
        public Currency Currency { get; } = currency;
        public ExchangeRate ExchangeRate { get; } = exchangeRate;
        public bool Locked { get; } = locked;
        public string ReconcileState { get; } = reconcileState;
        public Vat Vat { get; } = vat;
        public DateTime Date { get; } = date;
        public Invoice Invoice { get; } = invoice;
        public TzPostingType Type { get; } = type;
        public int Id { get; } = id;
        public bool IsDebit { get; init; }
        /// <summary>-1: no document number.</summary>
        public int DocNum { get; init; } = -1;
        public string Text { get; init; }

        /// <summary>The amount in the VAT currency (at the posting's exchange rate); the amount itself without a rate.</summary>
        public Amount ForeignAmount => ExchangeRate.Rate == 0m ? Amount
            : new Amount(TzFormat.CalcConvertion(TzFormat.CalcFCAmount(Amount.NetAmount, ExchangeRate.Rate, Currency.Unit), false),
                TzFormat.CalcConvertion(TzFormat.CalcFCAmount(Amount.VatAmount, ExchangeRate.Rate, Currency.Unit), false), Amount.Rate);
    }

    /// <summary>What postings a VAT statement reads.</summary>
    public class PostingFilter
    {
        public DateRange DateRange { get; set; }
        public IEnumerable<Vat> Vats { get; set; } = Array.Empty<Vat>();
        public List<Guid> InvoiceIds { get; set; } = new List<Guid>();
        public IEnumerable<int> PostingTypes { get; set; } = Array.Empty<int>();
        /// <summary>Adds the criteria of the user's posting data view.</summary>
        public bool UseDataView { get; set; }
    }

    public record DateRange(DateTime DateFrom, DateTime DateUntil)
    {
        public bool Contains(DateTime date) => date >= DateFrom && date <= DateUntil;
    }

    /// <summary>The rate of a VAT code in a VAT period, with its VAT and acquisition accounts.</summary>
    public record VatRate(Vat Vat, Rate Rate, int AccountId, int AcquisitionAccountId, bool IsInputTax);

    /// <summary>A group of the VAT statement (a form position) and the VAT codes it adds up.</summary>
    public class VatGroup(string code, IReadOnlyCollection<VatRate> rates)
    {
        public VatGroup(string code) : this(code, Array.Empty<VatRate>()) { }

        public string Code { get; } = code;
        public IReadOnlyCollection<VatRate> Rates { get; } = rates;
        /// <summary>The rate the group is printed with: that of its first VAT code.</summary>
        public Rate Rate => Rates.FirstOrDefault()?.Rate ?? Rate.Empty;
        public bool Contains(Vat vat) => Rates.Any(r => r.Vat.Id == vat.Id);
    }

    /// <summary>The VAT settings from a date on, up to the next period.</summary>
    public class VatPeriod(DateTime dateFrom, IReadOnlyCollection<VatGroup> groups, IReadOnlyCollection<VatRate> rates)
    {
        public DateTime DateFrom { get; } = dateFrom;
        public IReadOnlyCollection<VatGroup> Groups { get; } = groups;
        public IReadOnlyCollection<VatRate> Rates { get; } = rates;
    }

    /// <summary>The client's VAT periods, read once from the finder.</summary>
    public class VatPeriodsCollection(IVatPeriodFinder finder)
    {
        IReadOnlyList<VatPeriod> periods;

        IReadOnlyList<VatPeriod> Periods => periods ??= finder.GetVatPeriods().OrderBy(p => p.DateFrom).ToList();

        /// <summary>The period the date falls in (the last one starting on or before it), else null.</summary>
        public VatPeriod GetPeriod(DateTime date) => Periods.LastOrDefault(p => p.DateFrom <= date);

        /// <summary>The VAT code's rate on the date; Rate.Empty with no accounts when the period has none.</summary>
        public VatRate GetVatRate(DateTime date, Vat vat) =>
            GetPeriod(date)?.Rates.FirstOrDefault(r => r.Vat.Id == vat.Id) ?? new VatRate(vat, Rate.Empty, -1, -1, false);

        public IReadOnlyCollection<VatGroup> GetGroups(DateTime date) => GetPeriod(date)?.Groups ?? Array.Empty<VatGroup>();
    }

    /// <summary>The postings of a VAT statement: by document date.</summary>
    public class VatPostingSource(IPostingFinder finder) : IVatPostingSource
    {
        public IReadOnlyCollection<Posting> GetPostings(IEnumerable<Vat> vats, DateRange range) =>
            finder.FindPostings(new PostingFilter { DateRange = range, Vats = vats.ToList() });
    }

    /// <summary>
    /// The postings of a VAT statement when VAT is owed on payment: the VAT booked with the
    /// payments of the range and the postings booked without an invoice; invoices themselves count
    /// when paid. A posting without a rate gets the rate of its date.
    /// </summary>
    public class VatPaymentBasedPostingSource(IPostingFinder finder, VatPeriodsCollection periods) : IVatPostingSource
    {
        static readonly TzPostingType[] InvoiceTypes = { TzPostingType.Invoice, TzPostingType.PurchaseDebitorDetail, TzPostingType.SaleCreditorDetail };

        public IReadOnlyCollection<Posting> GetPostings(IEnumerable<Vat> vats, DateRange range)
        {
            List<Vat> vatList = vats.ToList();
            return finder.FindPostings(new PostingFilter { DateRange = range, Vats = vatList })
                .Where(p => p.Invoice == null || !InvoiceTypes.Contains(p.Type))
                .Select(p => p.Amount.Rate != Rate.Empty ? p : new Posting(p.Account, p.Amount with { Rate = periods.GetVatRate(p.Date, p.Vat).Rate },
                    p.GrossAmount, p.Currency, p.ExchangeRate, p.Locked, p.ReconcileState, p.Vat, p.Date, p.Invoice, p.Type, p.Id)
                { IsDebit = p.IsDebit, DocNum = p.DocNum, Text = p.Text })
                .ToList();
        }
    }

    /// <summary>The VAT control: per VAT code the amounts per account and rate, and the postings read.</summary>
    public class VatControlReport(IReadOnlyCollection<VatAmountDetail> vatAmountDetails, IReadOnlyCollection<Posting> vatPostings)
    {
        public IReadOnlyCollection<VatAmountDetail> VatAmountDetails { get; } = vatAmountDetails;
        public IReadOnlyCollection<Posting> VatPostings { get; } = vatPostings;
    }

    public class VatAmountDetail(Vat vat, IReadOnlyCollection<AccountVatAmount> accountAmounts)
    {
        public Vat Vat { get; } = vat;
        public IReadOnlyCollection<AccountVatAmount> AccountAmounts { get; } = accountAmounts;
    }

    /// <summary>The sum of an account's postings of one VAT code, rate, currency and exchange rate.</summary>
    public class AccountVatAmount(Account account, Amount amount, Amount foreignAmount, Currency currency, ExchangeRate exchangeRate, bool isInputTax)
    {
        public Account Account { get; } = account;
        public Amount Amount { get; } = amount;
        public Amount ForeignAmount { get; } = foreignAmount;
        public Currency Currency { get; } = currency;
        public ExchangeRate ExchangeRate { get; } = exchangeRate;
        public bool IsInputTax { get; } = isInputTax;
    }

    /// <summary>The official VAT statement: an amount per VAT group in a currency.</summary>
    public class VatOfficialReport(Currency currency, VatGroupAmount[] groupAmounts)
    {
        public Currency Currency { get; } = currency;
        public IReadOnlyCollection<VatGroupAmount> GroupAmounts { get; } = groupAmounts;
        /// <summary>Why the statement may not match the postings (rates differing from their period's); empty when it does.</summary>
        public string ErrorMessage { get; init; } = string.Empty;
    }

    public class VatGroupAmount(VatGroup vatGroup, Amount amount)
    {
        public VatGroup VatGroup { get; } = vatGroup;
        public Amount Amount { get; } = amount;
    }
}
