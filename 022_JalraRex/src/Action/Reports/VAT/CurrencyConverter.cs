/*
 * Converts an Amount's net and VAT values from a given currency into the client's key currency,
 * and returns amounts already in the key currency unchanged. The rate is the fixed rate passed at
 * construction if one was given; otherwise it is looked up per currency and date from a rate
 * manager. That manager is built lazily on the first conversion of a non-key currency and is then
 * reused for the instance's lifetime. Building it runs two queries through the shared TzDBManager,
 * whose table, selected fields and criteria it overwrites.
 */
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using IxtaVik;

namespace JalraRex.Action.Reports.VAT;

public class CurrencyConverter: ICurrencyConverter
{
    private readonly TzDBManager _dbm;
    private TzCurrencyDailyRateManager _currManager;
    private readonly int _clientID;
    private readonly int _keyCurrencyID;
    /// <summary>
    /// When set, this single rate is used for every non-key currency and date, and the per-date
    /// lookup is bypassed.
    /// </summary>
    private decimal? _fixedRate;

    public CurrencyConverter(TzDBManager dbm, int clientID, int keyCurrencyID, decimal? fixedRate = null)
    {
        _dbm = dbm;
        _clientID = clientID;
        _keyCurrencyID = keyCurrencyID;
        _fixedRate = fixedRate;
    }

    public Amount Convert(Amount amount, Currency currency, DateTime date)
    {
        // Key-currency amounts skip both the database load and the rounding done by CalcFCAmount.
        if (currency.Id == _keyCurrencyID)
        {
            return amount;
        }

        // Runs before the rate choice, so the tables are loaded even when a fixed rate is set.
        CheckManager();

        // The null-forgiving operator relies on CheckManager having assigned _currManager just
        // above.
        var rate = _fixedRate ?? _currManager!.GetRate(currency.Id, date);
        var vat = TzFormat.CalcFCAmount(amount.VatAmount, rate, currency.Unit);
        // Net and VAT are converted separately with the same rate and unit, while amount.Rate is
        // carried over untouched.
        return new Amount(TzFormat.CalcFCAmount(amount.NetAmount, rate, currency.Unit), vat, amount.Rate);
    }

    private void CheckManager()
    {
        if (_currManager is not null)
        {
            return;
        }
        _currManager = new TzCurrencyDailyRateManager();
        _dbm.Table = TzTable.dbCurrencies;

        // The select fields are rebuilt from Empty each time, so fields left from earlier queries
        // on the shared manager are not kept.
        _dbm.SelFlt = _dbm.SelFlt.Empty | TzCurrencyFilter.folCurryID | TzCurrencyFilter.folCurrUnit | TzCurrencyFilter.folCurryRate | TzCurrencyFilter.folCurryName;
        _dbm.Criteria.Add(TzCurrencyFilter.folClientID, TzSQLOperator.soEqual, _clientID, true);
        _dbm.dbSelect(out TzDataTable cur).ThrowExceptionIfError();

        _dbm.Table = TzTable.dbCurrencyRate;

        _dbm.SelFlt = (_dbm.SelFlt.Empty | TzCurrencyRateFilter.folCurrRateCurrFrnID | TzCurrencyRateFilter.folCurrRateDate | TzCurrencyRateFilter.folCurrRateAmount);
        _dbm.Criteria.Add(TzCurrencyRateFrnFilter.folClientID, TzSQLOperator.soEqual, _clientID, true);
        _dbm.dbSelect(out TzDataTable cdr).ThrowExceptionIfError();

        // Currencies and their dated rates are loaded together, so GetRate can combine a
        // currency's unit data with its dated rates.
        _currManager.AddData(cur, cdr);
    }
}
