using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The currencies of a client with their daily rates: the rate of a currency on a date is the
    /// daily rate of the last day on or before it, else the currency's own rate.
    /// </summary>
    public class TzCurrencyDailyRateManager
    {
        readonly Dictionary<int, decimal> baseRates = new Dictionary<int, decimal>();
        readonly Dictionary<int, SortedList<DateTime, decimal>> dailyRates = new Dictionary<int, SortedList<DateTime, decimal>>();

        /// <summary>
        /// Takes the currencies (id, rate) and their daily rates (currency, date, rate); the columns
        /// are found under any of the names the callers select them by. A currency table of one
        /// currency may come with daily rates that name no currency: they are that currency's.
        /// </summary>
        public void AddData(DataTable currencies, DataTable rates)
        {
            DataColumn id = Find(currencies, TzCurrencyFilter.ID, TzCurrencyFilter.folCurryID);
            DataColumn rate = Find(currencies, TzCurrencyFilter.Rate, TzCurrencyFilter.folCurryRate);
            foreach (DataRow row in currencies.Rows)
                baseRates[Convert.ToInt32(row[id])] = rate == null || row[rate] == DBNull.Value ? 0m : Convert.ToDecimal(row[rate]);
            if (rates == null)
                return;
            DataColumn currency = Find(rates, TzCurrencyRateFilter.CurrencyID, TzCurrencyRateFilter.folCurrRateCurrFrnID);
            DataColumn date = Find(rates, TzCurrencyRateFilter.RateDate, TzCurrencyRateFilter.folCurrRateDate);
            DataColumn amount = Find(rates, TzCurrencyRateFilter.Rate, TzCurrencyRateFilter.folCurrRateAmount);
            int? single = currencies.Rows.Count == 1 ? Convert.ToInt32(currencies.Rows[0][id]) : null;
            foreach (DataRow row in rates.Rows)
            {
                int currencyID = currency != null && row[currency] != DBNull.Value ? Convert.ToInt32(row[currency]) : single ?? -1;
                if (!dailyRates.TryGetValue(currencyID, out SortedList<DateTime, decimal> list))
                    dailyRates[currencyID] = list = new SortedList<DateTime, decimal>();
                list[Convert.ToDateTime(row[date]).Date] = Convert.ToDecimal(row[amount]);
            }
        }

        public decimal GetRate(int currencyID, DateTime date)
        {
            if (dailyRates.TryGetValue(currencyID, out SortedList<DateTime, decimal> list))
            {
                DateTime day = list.Keys.LastOrDefault(d => d <= date.Date);
                if (day != default)
                    return list[day];
            }
            return baseRates.TryGetValue(currencyID, out decimal rate) ? rate : 0m;
        }

        static DataColumn Find(DataTable table, params Enum[] fields) =>
            fields.Select(f => table.Columns[TzAttributProvider.GetName(f)] ?? table.Columns[f.ToString()]).FirstOrDefault(c => c != null);
    }
}
