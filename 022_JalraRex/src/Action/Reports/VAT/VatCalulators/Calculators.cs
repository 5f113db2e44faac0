using System;
using System.Collections.Generic;
using System.Linq;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;

namespace JalraRex.Action.Reports.VAT.VatCalulators
{
    public interface IPostingFinder
    {
        IReadOnlyCollection<Posting> FindPostings(PostingFilter postingFilter);
    }

    public interface IVatPeriodFinder
    {
        IReadOnlyCollection<VatPeriod> GetVatPeriods();
    }

    /// <summary>Converts an amount in the client's currency into another currency at its rate of a date.</summary>
    public interface ICurrencyConverter
    {
        Amount Convert(Amount amount, Currency currency, DateTime date);
    }

    /// <summary>The official VAT statements saved earlier in the fiscal year.</summary>
    public interface IVatOffcialSavedReportSource
    {
        IReadOnlyCollection<VatOfficialReport> Get();
    }

    /// <summary>The postings a VAT statement adds up.</summary>
    public interface IVatPostingSource
    {
        IReadOnlyCollection<Posting> GetPostings(IEnumerable<Vat> vats, DateRange range);
    }

    /// <summary>
    /// The VAT control: the postings of the VAT codes in the range, summed per VAT code and per
    /// account, rate, currency and exchange rate; input tax as the period's rate marks it.
    /// </summary>
    public class VatControlReportCalculator(VatPeriodsCollection periods, IVatPostingSource postingSource)
    {
        public VatControlReport Calculate(IEnumerable<Vat> vats, DateRange range)
        {
            List<Vat> vatList = vats.ToList();
            IReadOnlyCollection<Posting> postings = postingSource.GetPostings(vatList, range);
            var details = new List<VatAmountDetail>();
            foreach (Vat vat in vatList)
            {
                var amounts = postings.Where(p => p.Vat.Id == vat.Id)
                    .GroupBy(p => (p.Account.Id, p.Amount.Rate.Value, p.Amount.Rate.Quote, CurrencyId: p.Currency.Id, p.ExchangeRate.Rate))
                    .Select(g =>
                    {
                        Posting first = g.First();
                        Amount amount = g.Select(p => p.Amount).Aggregate(Amount.Zero(first.Amount.Rate), (a, b) => a + b);
                        Amount foreign = g.Select(p => p.ForeignAmount).Aggregate(Amount.Zero(first.Amount.Rate), (a, b) => a + b);
                        bool inputTax = periods.GetVatRate(first.Date, vat).IsInputTax;
                        return new AccountVatAmount(first.Account, amount, foreign, first.Currency, first.ExchangeRate, inputTax);
                    })
                    .OrderBy(a => a.Account.Code, StringComparer.Ordinal)
                    .ToList();
                if (amounts.Count > 0)
                    details.Add(new VatAmountDetail(vat, amounts));
            }
            return new VatControlReport(details, postings);
        }
    }

    /// <summary>
    /// The official VAT statement: the postings of the VAT codes in the range, converted into the
    /// statement's currency at their date and added to the groups their VAT code belongs to in the
    /// period of that date; the statements saved before are deducted when asked.
    /// </summary>
    public class VatOfficialReportCalculator(VatPeriodsCollection periods, IVatPostingSource postingSource,
        ICurrencyConverter currencyConverter, IVatOffcialSavedReportSource savedReportSource)
    {
        public VatOfficialReport Calculate(IEnumerable<Vat> vats, DateRange range, Currency currency, bool deductPreviousReports)
        {
            var sums = new Dictionary<string, (VatGroup Group, Amount Amount)>();
            var mismatches = new List<string>();
            foreach (Posting posting in postingSource.GetPostings(vats.ToList(), range))
            {
                VatRate periodRate = periods.GetVatRate(posting.Date, posting.Vat);
                if (periodRate.Rate != Rate.Empty && posting.Amount.Rate.Value != periodRate.Rate.Value)
                    mismatches.Add($"{posting.Vat.Code} {posting.Date:d}: {posting.Amount.Rate.Value} % / {periodRate.Rate.Value} %");
                Amount converted = currencyConverter.Convert(posting.Amount, currency, posting.Date);
                foreach (VatGroup group in periods.GetGroups(posting.Date).Where(g => g.Contains(posting.Vat)))
                    Add(sums, group, converted);
            }
            if (deductPreviousReports)
            {
                foreach (VatOfficialReport saved in savedReportSource.Get()
                    .Where(r => string.IsNullOrEmpty(r.Currency.Code) || r.Currency.Code == currency.Code))
                    foreach (VatGroupAmount amount in saved.GroupAmounts)
                        Add(sums, amount.VatGroup, Amount.Zero(amount.Amount.Rate) - amount.Amount);
            }
            return new VatOfficialReport(currency, sums.Values.Select(s => new VatGroupAmount(s.Group, s.Amount)).ToArray())
            {
                ErrorMessage = string.Join(Environment.NewLine, mismatches.Distinct())
            };
        }

        static void Add(Dictionary<string, (VatGroup Group, Amount Amount)> sums, VatGroup group, Amount amount)
        {
            if (sums.TryGetValue(group.Code, out var sum))
                sums[group.Code] = (sum.Group, sum.Amount + amount);
            else
                sums[group.Code] = (group, new Amount(amount.NetAmount, amount.VatAmount, group.Rate));
        }
    }
}
