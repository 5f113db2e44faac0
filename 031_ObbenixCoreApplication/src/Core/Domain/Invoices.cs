using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Domain.Invoices
{
    public sealed record PaymentMethod(int Id, Account Account);

    public sealed record PaymentTermDetail(int Days, decimal Discount);

    public class PaymentTerm
    {
        public PaymentTerm(int id, string code, int dueDays, IEnumerable<PaymentTermDetail> details)
        {
            Id = id;
            Code = code;
            DueDays = dueDays;
            // Null details give an empty list. ToArray keeps a snapshot, so later changes to the
            // passed sequence do not show here.
            Details = details?.ToArray() ?? [];
        }

        public int Id { get; }
        public string Code { get; }
        public int DueDays { get; }
        public IReadOnlyList<PaymentTermDetail> Details { get; }
    }

    /// <summary>A share of a position's amount charged to a cost center.</summary>
    public sealed record CostCenterPosition(string CostCenterCode, AccountingAmount Amount, string Text);

    /// <summary>
    /// One position of an invoice: the account it is booked on, its amount (net and VAT) and text.
    /// </summary>
    public class InvoicePosition
    {
        public InvoicePosition(Account account, PostingAmount amount, string text, CostCenterPosition[] costCenterPositions)
        {
            Account = account;
            Amount = amount;
            Text = text;
            // Null cost center positions become an empty array, so callers can iterate without a
            // null check.
            CostCenterPositions = costCenterPositions ?? [];
        }

        /// <summary>
        /// A position as the invoice's postings store it, with the discount taken on it and how the
        /// posting came about.
        /// </summary>
        public InvoicePosition(string accountNumber, string accountName, string text, string currencyCode, int currencyDecimals,
            decimal amount, decimal amountFc, decimal discountAmount, decimal discountAmountFc, decimal? exchangeRate,
            bool isDiscountPosting, bool isVatPosting, bool isContraBooking, bool isCorrectionTypePosting, bool isIncomingPayment,
            string cglAccountCode, int? cglCultureTypeId, int? accountVcId, string comparisonKey)
            : this(new Account(accountNumber, Currency.Of(currencyCode)),
                PostingAmount.OfGrossAmount(AccountingAmountBuilder.Create().WithAmount(amount).WithForeignAmount(amountFc)
                    .OfCurrency(currencyCode).WithExchangeRate(exchangeRate).Build(), Vat.Undefined),
                text, [])
        {
            // The stored amount is taken as gross with Vat.Undefined, so this position carries no
            // VAT split. Its cost center positions are always empty.
            AccountName = accountName;
            CurrencyDecimals = currencyDecimals;
            // The discount uses the same currency and exchange rate as the amount. A null exchange
            // rate is passed to both builders alike.
            DiscountAmount = AccountingAmountBuilder.Create().WithAmount(discountAmount).WithForeignAmount(discountAmountFc)
                .OfCurrency(currencyCode).WithExchangeRate(exchangeRate).Build();
            IsDiscountPosting = isDiscountPosting;
            IsVatPosting = isVatPosting;
            IsContraBooking = isContraBooking;
            IsCorrectionTypePosting = isCorrectionTypePosting;
            IsIncomingPayment = isIncomingPayment;
            CglAccountCode = cglAccountCode;
            CglCultureTypeId = cglCultureTypeId;
            AccountVcId = accountVcId;
            ComparisonKey = comparisonKey;
        }

        public Account Account { get; }
        public PostingAmount Amount { get; }
        public string Text { get; }
        public CostCenterPosition[] CostCenterPositions { get; }
        public string AccountName { get; }
        public int CurrencyDecimals { get; }
        public AccountingAmount DiscountAmount { get; }
        public bool IsDiscountPosting { get; }
        public bool IsVatPosting { get; }
        public bool IsContraBooking { get; }
        public bool IsCorrectionTypePosting { get; }
        public bool IsIncomingPayment { get; }
        public string CglAccountCode { get; }
        public int? CglCultureTypeId { get; }
        public int? AccountVcId { get; }
        public string ComparisonKey { get; }
    }

    /// <summary>A debtor or creditor invoice with its positions.</summary>
    public class Invoice
    {
        private readonly List<InvoicePosition> _positions = new();

        /// <summary>
        /// Private, so an invoice comes only from Create (new) or Load (stored).
        /// </summary>
        private Invoice(Guid id, PersonRole personRole, PaymentMethod paymentMethod, PaymentTerm paymentTerm)
        {
            Id = id;
            PersonRole = personRole;
            PaymentMethod = paymentMethod;
            PaymentTerm = paymentTerm;
        }

        public Guid Id { get; }
        public PersonRole PersonRole { get; }
        public PaymentMethod PaymentMethod { get; }
        public PaymentTerm PaymentTerm { get; }
        public int InvoiceNum { get; private set; }
        public string ReferenceNumber { get; private set; }
        public Date Date { get; private set; }
        public string Text { get; private set; }
        public AccountingAmount TotalAmount { get; private set; }

        /// <summary>The part of the amount whose payments are not confirmed yet.</summary>
        public AccountingAmount NotConfirmedBalance { get; private set; }
        public bool IsDiscountSwissRounded { get; private set; }
        public bool Deleted { get; private set; }
        public bool Paid { get; private set; }

        /// <summary>The due date from the invoice date and the payment term's due days.</summary>
        public Date DueDate => Date == null ? null : Date.Value.AddDays(PaymentTerm?.DueDays ?? 0);

        /// <summary>
        /// A new invoice has no date, number, text or amount yet. DueDate stays null until SetDate
        /// is called.
        /// </summary>
        public static Invoice Create(Guid id, PersonRole personRole, PaymentMethod paymentMethod, PaymentTerm paymentTerm)
        {
            return new Invoice(id, personRole, paymentMethod, paymentTerm);
        }

        /// <summary>
        /// Restores every stored field as given, with no checks. The total is not recomputed from
        /// the positions.
        /// </summary>
        public static Invoice Load(Guid id, PersonRole personRole, int invoiceNum, PaymentMethod paymentMethod, string referenceNumber,
            Date date, string text, AccountingAmount totalAmount, AccountingAmount notConfirmedBalance, bool isDiscountSwissRounded,
            PaymentTerm paymentTerm, bool deleted, bool paid, IEnumerable<InvoicePosition> positions)
        {
            var invoice = new Invoice(id, personRole, paymentMethod, paymentTerm)
            {
                InvoiceNum = invoiceNum,
                ReferenceNumber = referenceNumber,
                Date = date,
                Text = text,
                TotalAmount = totalAmount,
                NotConfirmedBalance = notConfirmedBalance,
                IsDiscountSwissRounded = isDiscountSwissRounded,
                Deleted = deleted,
                Paid = paid,
            };
            // Null positions load as an invoice without positions.
            invoice._positions.AddRange(positions ?? []);
            return invoice;
        }

        /// <summary>
        /// Returns the internal list, not a copy. Calling AddPosition while a caller enumerates it
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerable<InvoicePosition> GetPositions() => _positions;

        /// <summary>
        /// Adding a position leaves TotalAmount unchanged. The total is set only through SetAmount
        /// or Load.
        /// </summary>
        public void AddPosition(InvoicePosition position) => _positions.Add(position);

        public void SetAmount(AccountingAmount amount) => TotalAmount = amount;

        /// <summary>
        /// The DateTime is stored through Date's implicit conversion from DateTime. With a payment
        /// term of 30 due days, DueDate falls 30 days after this date. Without a payment term,
        /// DueDate is this date itself.
        /// </summary>
        public void SetDate(DateTime date) => Date = date;

        public void SetText(string text) => Text = text;

        public void SetReferenceNumber(string referenceNumber) => ReferenceNumber = referenceNumber;
    }
}
