/*
 * Builds the client's VAT periods, each with its start date, its VAT rates and its VAT groups,
 * from three queries run on one shared TzDBManager. GetVatPeriods selects the periods, GetVatRates
 * collects the rates keyed by period ID, and GetVatGroups uses those rates to fill each group's
 * entries. Each query reassigns Table, and the rate and group queries reset the column flags on
 * the shared manager, so the period select must finish before the other two run. Periods with no
 * rates or groups get empty lists.
 */
using System.Collections.Generic;
using System.Linq;
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using IxtaVik;

namespace JalraRex.Action.Reports.VAT;

public class VatPeriodsFinder(TzDBManager dbm, int clientID) : IVatPeriodFinder
{
    private readonly TzDBManager _dbm = dbm;
    private readonly int _clientID = clientID;

    public IReadOnlyCollection<VatPeriod> GetVatPeriods()
    {
        var vatPeriods = new List<VatPeriod>();

        // The period query runs before the helper methods, because they overwrite Table and the
        // column flags on the same manager.
        _dbm.Table = TzTable.TzVATPeriod;
        _dbm.SelFlt |= TzVATPeriodFilter.TzVATPeriodFilter_ID | TzVATPeriodFilter.TzVATPeriodFilter_dtFrom;

        _dbm.Criteria.Add(TzVATPeriodFilter.TzVATPeriodFilter_CLIENT_ID, TzSQLOperator.TzOperatorEqual, _clientID);

        _dbm.dbSelect(out TzDataTable dtPeriod).ThrowExceptionIfError();

        // The rates are loaded first because GetVatGroups looks up each group entry's rate in
        // them.
        var groupedRates = GetVatRates();
        var groupedRateGroupDetails = GetVatGroups(groupedRates);

        foreach (var periodRow in dtPeriod.Rows) {
            // A period without rates or groups gets an empty list rather than being skipped, so
            // every selected period appears in the result.
            if (!groupedRates.TryGetValue(periodRow.ID, out var rates))
            {
                rates = new();
            }

            if (!groupedRateGroupDetails.TryGetValue(periodRow.ID, out var groups))
            {
                groups = new();
            }

            vatPeriods.Add(new VatPeriod(periodRow[TzVATPeriodFilter.TzVATPeriodFilter_dtFrom].DateValue, groups, rates));
        }

        return vatPeriods;
    }

    /// <summary>
    /// Returns the client's rates keyed by period ID; a period's list is created the first time one
    /// of its rows appears. The last VatRate argument is the BIG_VALUE flag.
    /// </summary>
    private IDictionary<int, List<VatRate>> GetVatRates()
    {
        var result = new Dictionary<int, List<VatRate>>();

        _dbm.Table = TzTable.TzVATRate;
        _dbm.SelFlt = _dbm.SelFlt.Empty
            | TzVATRateFilter.TzVATRateFilter_BIG_VALUE
            | TzVATRateFilter.TzVATRateFilter_VAT_ID
            | TzVATRateFilter.TzVATRateFilter_PERIOD_ID
            | TzVATRateFilter.TzVATRateFilter_ACCOUNTID
            | TzVATRateFilter.TzVATRateFilter_AccountID_Acquisition
            | TzVATRateFilter.TzVATRateFilter_RATE
            | TzVATRateFilter.TzVATRateFilter_RATE2;

        _dbm.FrnFlt = _dbm.FrnFlt.Empty | TzVATRateFrnFilter.TzVATRateFrnFilter_CODE;
        _dbm.Criteria.Add(TzVATRateFrnFilter.TzVATRateFrnFilter_CLIENT_ID, TzSQLOperator.TzOperatorEqual, _clientID);

        _dbm.dbSelect(out TzDataTable dtVatPeriod).ThrowExceptionIfError();

        foreach (var periodDr in dtVatPeriod.Rows)
        {
            if (!result.TryGetValue(periodDr[TzVATRateFilter.TzVATRateFilter_PERIOD_ID].IntValue, out var periodRates))
            {
                periodRates = new List<VatRate>();
                result.Add(periodDr[TzVATRateFilter.TzVATRateFilter_PERIOD_ID].IntValue, periodRates);
            }

            periodRates.Add(new VatRate(
                new Vat(periodDr[TzVATRateFilter.TzVATRateFilter_VAT_ID].IntValue, periodDr[TzVATRateFrnFilter.TzVATRateFrnFilter_CODE].StringTrimValue),
                new Rate(periodDr[TzVATRateFilter.TzVATRateFilter_RATE].DecimalValue, periodDr[TzVATRateFilter.TzVATRateFilter_RATE2].DecimalValue),
                periodDr[TzVATRateFilter.TzVATRateFilter_ACCOUNTID].IntValue,
                periodDr[TzVATRateFilter.TzVATRateFilter_AccountID_Acquisition].IntValue,
                periodDr[TzVATRateFilter.TzVATRateFilter_BIG_VALUE].BooleanValue));
        }

        return result;
    }

    /// <summary>
    /// Builds each period's VAT groups from the group-detail rows. Every entry copies the rate,
    /// both account IDs and the flag from the period's rate with the same VAT ID; when none is
    /// found it uses Rate.Empty, -1 for both accounts and false.
    /// </summary>
    private IDictionary<int, List<VatGroup>> GetVatGroups(IDictionary<int, List<VatRate>> allRates)
    {
        var result = new Dictionary<int, List<VatGroup>>();

        _dbm.Table = TzTable.TzVATGroupDetail;
        _dbm.SelFlt = _dbm.SelFlt.Empty | TzVATGroupDetailFilter.TzVATGroupDetailFilter_VAT_ID;
        _dbm.FrnFlt = _dbm.FrnFlt.Empty
                       | TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_PERIOD_ID
                       | TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_VAT_CODE
                       | TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_GROUP_CODE
                       | TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_GROUP_ID;
        _dbm.Criteria.Add(TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_CLIENT_ID, TzSQLOperator.TzOperatorEqual, _clientID);

        _dbm.dbSelect(out TzDataTable dtVatGroupDetail).ThrowExceptionIfError();

        // Each pass takes the period of the first remaining row, handles all rows of that period
        // and removes them. For example, rows with periods 3, 3 and 5 take two passes: the first
        // handles and removes both rows of period 3, the second the row of period 5, and the loop
        // then ends.
        while (dtVatGroupDetail.Rows.Count > 0)
        {
            var periodId = dtVatGroupDetail.Rows[0][TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_PERIOD_ID].IntValue;

            if (!allRates.TryGetValue(periodId, out var allPeriodRates))
            {
                allPeriodRates = new();
            }

            var groupDetailRows = dtVatGroupDetail.Rows
                .Where(dr => dr[TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_PERIOD_ID].IntValue == periodId)
                .ToList();

            var groups = new Dictionary<string, List<VatRate>>();

            foreach (var dr in groupDetailRows)
            {
                var groupCode = dr[TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_GROUP_CODE].StringTrimValue;

                if (!groups.TryGetValue(groupCode, out var rates))
                {
                    rates = new List<VatRate>();
                    groups[groupCode] = rates;
                }

                // SingleOrDefault throws if a period holds more than one rate for the same VAT ID,
                // so the rate data must keep VAT IDs unique per period.
                var vatRate = allPeriodRates.Where(r => r.Vat.Id == dr[TzVATGroupDetailFilter.TzVATGroupDetailFilter_VAT_ID].IntValue).SingleOrDefault();

                rates.Add(new VatRate(
                    new Vat(dr[TzVATGroupDetailFilter.TzVATGroupDetailFilter_VAT_ID].IntValue, dr[TzVATGroupDetailFrnFilter.TzVATGroupDetailFrnFilter_VAT_CODE].StringTrimValue),
                    vatRate?.Rate ?? Rate.Empty,
                    vatRate?.AccountId ?? -1,
                    vatRate?.AcquisitionAccountId ?? -1,
                    vatRate?.IsInputTax ?? false));

                // Removing each handled row is what empties the table and ends the outer loop; the
                // loop here walks a separate list, so removing rows from the table does not
                // disturb it.
                dtVatGroupDetail.Rows.Remove(dr);
            }

            // Each period is assigned once, since its rows are gone after this pass, and its
            // groups become VatGroup objects keyed by group code.
            result[periodId] = groups
                .Select(kv => new VatGroup(kv.Key, kv.Value)).ToList();
        }

        return result;
    }
}
