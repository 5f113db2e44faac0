using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Domain.StandingOrders
{
    /// <summary>StandingOrder: every invoice has the full amount; Installment: the amount is split.</summary>
    public sealed record OrderType(int Id)
    {
        public static readonly OrderType StandingOrder = new(0);
        public static readonly OrderType Installment = new(1);

        public static OrderType OfId(int id) => id == StandingOrder.Id ? StandingOrder : id == Installment.Id ? Installment
            : throw new ArgumentOutOfRangeException(nameof(id), id, "Unknown order type");
    }

    /// <summary>The interval between two invoices, in months.</summary>
    public sealed record Periodicity(int Id, int Months)
    {
        private static readonly Periodicity[] All = [new(0, 1), new(1, 3), new(2, 6), new(3, 12)];

        public static Periodicity OfId(int id) => All.SingleOrDefault(p => p.Id == id)
            ?? throw new ArgumentOutOfRangeException(nameof(id), id, "Unknown periodicity");

        /// <summary>The date <paramref name="periods"/> intervals after <paramref name="date"/>.</summary>
        public DateTime AddTo(DateTime date, int periods) => date.AddMonths(Months * periods);
    }

    /// <summary>How many invoices the order creates after its template invoice.</summary>
    public sealed record Recurrences(int Count)
    {
        public static Recurrences Of(int count) => new(count);
    }

    /// <summary>The days the invoices of an order may fall on (the open fiscal years).</summary>
    public sealed record DateRange(DateTime From, DateTime Until)
    {
        public bool Contains(DateTime date) => date.Date >= From.Date && date.Date <= Until.Date;
    }

    /// <summary>An invoice text; the placeholder [InvoiceNum] stands for the template's invoice number.</summary>
    public sealed record InvoiceText(string Value)
    {
        public const string InvoiceNumPlaceHolder = "[InvoiceNum]";

        public static InvoiceText Of(string value) => new(value ?? string.Empty);

        /// <summary>The text with its placeholder filled with the invoice number.</summary>
        public static InvoiceText WithPlaceHolder(string value, int invoiceNum) =>
            new((value ?? string.Empty).Replace(InvoiceNumPlaceHolder, invoiceNum.ToString()));
    }

    /// <summary>One invoice of a standing order; InvoiceId is empty until the invoice is created.</summary>
    public class StandingOrderInvoice
    {
        public StandingOrderInvoice(Guid invoiceId, PersonRole personRole, string referenceNumber, Date date, InvoiceText text,
            AccountingAmount amount, bool paid)
        {
            InvoiceId = invoiceId;
            PersonRole = personRole;
            ReferenceNumber = referenceNumber;
            Date = date;
            Text = text;
            Amount = amount;
            Paid = paid;
        }

        public Guid InvoiceId { get; set; }
        public PersonRole PersonRole { get; }
        public string ReferenceNumber { get; }
        public Date Date { get; }
        public InvoiceText Text { get; }
        public AccountingAmount Amount { get; }
        public bool Paid { get; }
    }

    /// <summary>
    /// Recurring invoices made from a template invoice: the first item is the template, the others
    /// follow it at the order's periodicity.
    /// </summary>
    public class StandingOrder
    {
        private StandingOrderInvoice[] _items = [];

        private StandingOrder()
        {
        }

        public int Id { get; private set; }
        public OrderType OrderType { get; private set; }
        public PersonRole PersonRole { get; private set; }
        public Periodicity Periodicity { get; private set; }
        public Recurrences Recurrences { get; private set; }
        public string Name { get; private set; }
        public Date StartDate { get; private set; }
        public AccountingAmount Amount { get; private set; }

        public static StandingOrder Create(OrderType orderType, PersonRole personRole, Periodicity periodicity, Recurrences recurrences,
            string name, Date startDate, AccountingAmount amount, StandingOrderInvoice[] items)
        {
            var order = new StandingOrder();
            order.Reset(orderType, personRole, periodicity, recurrences, name, startDate, amount, items);
            return order;
        }

        public static StandingOrder Load(int id, OrderType orderType, PersonRole personRole, string name, AccountingAmount amount,
            Date startDate, Periodicity periodicity, Recurrences recurrences, StandingOrderInvoice[] items)
        {
            var order = Create(orderType, personRole, periodicity, recurrences, name, startDate, amount, items);
            order.Id = id;
            return order;
        }

        /// <summary>Replaces every value and the invoice items; the id stays.</summary>
        public void Reset(OrderType orderType, PersonRole personRole, Periodicity periodicity, Recurrences recurrences,
            string name, Date startDate, AccountingAmount amount, StandingOrderInvoice[] items)
        {
            OrderType = orderType;
            PersonRole = personRole;
            Periodicity = periodicity;
            Recurrences = recurrences;
            Name = name;
            StartDate = startDate;
            Amount = amount;
            _items = items ?? [];
        }

        public IEnumerable<StandingOrderInvoice> GetInvoiceItems() => _items;

        public StandingOrderInvoice GetTemplateInvoice() => _items.First();

        /// <summary>
        /// A new order from a template invoice: the recurring invoices follow the template's date at
        /// each interval and stop at the end of the date range.
        /// </summary>
        public static StandingOrder GenerateFromTemplate(DateRange dateRange, StandingOrderInvoice templateInvoice, OrderType orderType,
            Periodicity periodicity, Recurrences recurrences)
        {
            var items = new List<StandingOrderInvoice> { templateInvoice };
            var start = periodicity.AddTo(templateInvoice.Date, 1);
            items.AddRange(NewInvoices(dateRange, templateInvoice, orderType, periodicity, start, recurrences.Count, templateInvoice.Amount));
            return Create(orderType, templateInvoice.PersonRole, periodicity, recurrences, templateInvoice.Text.Value, start,
                templateInvoice.Amount, items.ToArray());
        }

        /// <summary>
        /// Builds the invoices again from changed values: the template and the paid invoices stay, the
        /// unpaid ones are replaced (keeping their ids in date order) by invoices from the start date
        /// on, or from one interval after the last kept invoice. Instalments share what the paid
        /// invoices leave of the amount.
        /// </summary>
        public static StandingOrder Regenerate(DateRange dateRange, OrderType orderType, Periodicity periodicity, Recurrences recurrences,
            Date? startDate, AccountingAmount amount, StandingOrderInvoice[] existingInvoices)
        {
            var template = existingInvoices.First();
            var kept = existingInvoices.Skip(1).Where(i => i.Paid).ToList();
            var reusableIds = new Queue<Guid>(existingInvoices.Skip(1).Where(i => !i.Paid).Select(i => i.InvoiceId));
            var start = startDate?.Value ?? periodicity.AddTo(kept.Count > 0 ? kept.Max(i => i.Date.Value) : template.Date, 1);
            var remaining = orderType == OrderType.Installment
                ? amount with { Value = amount.Value - kept.Sum(i => i.Amount.Value), CurrencyAmount = amount.CurrencyAmount with { Value = amount.CurrencyAmount.Value - kept.Sum(i => i.Amount.CurrencyAmount.Value) } }
                : amount;

            var items = new List<StandingOrderInvoice> { template };
            items.AddRange(kept);
            foreach (var invoice in NewInvoices(dateRange, template, orderType, periodicity, start, recurrences.Count - kept.Count, remaining))
            {
                invoice.InvoiceId = reusableIds.Count > 0 ? reusableIds.Dequeue() : Guid.Empty;
                items.Add(invoice);
            }

            return Create(orderType, template.PersonRole, periodicity, recurrences, template.Text.Value, start, amount, items.ToArray());
        }

        private static IEnumerable<StandingOrderInvoice> NewInvoices(DateRange dateRange, StandingOrderInvoice template, OrderType orderType,
            Periodicity periodicity, DateTime start, int count, AccountingAmount amount)
        {
            var dates = Enumerable.Range(0, Math.Max(count, 0)).Select(k => periodicity.AddTo(start, k)).Where(dateRange.Contains).ToList();
            var amounts = orderType == OrderType.Installment ? Split(amount, dates.Count) : dates.Select(_ => amount).ToList();
            return dates.Select((date, k) => new StandingOrderInvoice(Guid.Empty, template.PersonRole, template.ReferenceNumber, date,
                template.Text, amounts[k], false));
        }

        /// <summary>Equal shares rounded to cents; the last share takes the rounding difference.</summary>
        private static List<AccountingAmount> Split(AccountingAmount amount, int count)
        {
            var result = new List<AccountingAmount>();
            decimal Share(decimal total) => Math.Round(total / count, 2, MidpointRounding.AwayFromZero);
            for (var k = 0; k < count; k++)
            {
                var last = k == count - 1;
                var value = last ? amount.Value - Share(amount.Value) * (count - 1) : Share(amount.Value);
                var fc = last ? amount.CurrencyAmount.Value - Share(amount.CurrencyAmount.Value) * (count - 1) : Share(amount.CurrencyAmount.Value);
                result.Add(amount with { Value = value, CurrencyAmount = amount.CurrencyAmount with { Value = fc } });
            }

            return result;
        }
    }
}
