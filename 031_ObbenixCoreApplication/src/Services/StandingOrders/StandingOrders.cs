using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Providers.FiscalYears;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.StandingOrders;
using Dto = Obbenix.Core.Common.DTO.StandingOrders;

namespace Obbenix.Core.Application.Services.StandingOrders
{
    /// <summary>Converts standing orders between the client's form and the domain.</summary>
    public static class StandingOrderMapper
    {
        /// <summary>
        /// The role comes from IsDebit, and the amount from the amount, foreign amount, rate and
        /// currency together.
        /// </summary>
        public static StandingOrderInvoice Map(Dto.StandingOrderInvoice invoice, ITextLocalizer localizer)
        {
            var amount = AccountingAmountBuilder.Create()
                .WithAmount(invoice.Amount)
                .WithForeignAmount(invoice.ForeignAmount)
                .WithExchangeRate(invoice.ExchangeRate)
                .OfCurrency(invoice.CurrencyCode)
                .Build();
            return new StandingOrderInvoice(invoice.InvoiceId, PersonRole.OfIsDebit(invoice.IsDebit), invoice.ReferenceNumber,
                invoice.Date, InvoiceText.Of(invoice.Text), amount, invoice.Paid);
        }

        public static Dto.StandingOrder Map(StandingOrder standingOrder, ITextLocalizer localizer)
        {
            // The enum casts need the client enums to carry the same numbers as the domain ids.
            // Only the number of recurrences is sent, and an Id of 0 goes out as null.
            return new Dto.StandingOrder
            {
                Id = standingOrder.Id == 0 ? null : standingOrder.Id,
                Name = standingOrder.Name,
                OrderType = (Dto.OrderType)standingOrder.OrderType.Id,
                Periodicity = (Dto.Periodicity)standingOrder.Periodicity.Id,
                Recurrences = standingOrder.Recurrences.Count,
                IsDebit = standingOrder.PersonRole.IsDebit,
                StartDate = standingOrder.StartDate,
                Amount = standingOrder.Amount.Value,
                ForeignAmount = standingOrder.Amount.CurrencyAmount.Value,
                CurrencyCode = standingOrder.Amount.CurrencyAmount.Currency.Code,
                Invoices = standingOrder.GetInvoiceItems().Select(i => new Dto.StandingOrderInvoice
                {
                    InvoiceId = i.InvoiceId,
                    IsDebit = i.PersonRole.IsDebit,
                    ReferenceNumber = i.ReferenceNumber,
                    Date = i.Date,
                    Text = i.Text.Value,
                    Amount = i.Amount.Value,
                    ForeignAmount = i.Amount.CurrencyAmount.Value,
                    ExchangeRate = i.Amount.CurrencyAmount.ExchangeRate == ExchangeRate.Undefined ? null : i.Amount.CurrencyAmount.ExchangeRate.Rate,
                    CurrencyCode = i.Amount.CurrencyAmount.Currency.Code,
                    Paid = i.Paid,
                }).ToArray(),
            };
        }
    }

    public static class DateRangeProvider
    {
        /// <summary>From the start of the first fiscal year to the end of the last one.</summary>
        public static async Task<DateRange> GetDataRange(IFiscalYearsProvider fiscalYearsProvider, CancellationToken cancellationToken)
        {
            // The list is built once because it is read twice, for the earliest start and the
            // latest end.
            var years = (await fiscalYearsProvider.GetAll(cancellationToken)).ToList();
            // A client without fiscal years gets an exception, not an empty range.
            if (years.Count == 0)
                throw new InvalidOperationException("The client has no fiscal year");

            // The years may come in any order. Any gap between them lies inside the range.
            return new DateRange(years.Min(y => y.DateFrom), years.Max(y => y.DateUntil));
        }
    }
}
