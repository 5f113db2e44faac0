/*
 * Sends currency rates for the current client's currency to the server. One rate table is cached
 * per currency code, so repeated runs fetch each currency only once until Reset clears the cache.
 */
using System.Data;
using ObbenixCommon.Types;
using JalraRex;
using IxtaVik;

namespace RenvaVex;

public class SyncCurrencyAction : IResetableAutomationAction
{
    public string ActionName => "Sync currencies";

    private IDictionary<string, DataTable> _tableRates = new Dictionary<string, DataTable>();

    /// <summary>
    /// The rate date is fixed when the action is created, and Reset does not change it, so every
    /// fetch uses that same day.
    /// </summary>
    private DateTime _rateDate = DateTime.Today;

    public async Task Execute(AutomationManager manager, ISettings settings, TzNetClient TZ_CI, CancellationToken cancellationToken)
    {
        var currSettings = settings as SyncCurrencySettings;

        // Synchronizacja mechanizmu waluty
        var keyCurrencyCode = TZ_CI.sqlHelper.ClientCache.FindClient(TZ_CI.ClientGUID)[TzClientFrnFilter.CURRENCY_CODE].StringTrimValue;

        if (!_tableRates.ContainsKey(keyCurrencyCode))
            _tableRates[keyCurrencyCode] = await CurrencyTableRetreiver.GetCurrencyTable(keyCurrencyCode, !currSettings.IsDailyRate, _rateDate, cancellationToken);

        using (var sendQuery = TZ_CI.CreateQuery(TzCommand.SENDCURRENCYRATE))
        {
            // Tworzymy dane do wysłania
            var dt = sendQuery.DS.Tables.Add("Client");
            dt.Columns.Add("GUID", typeof(Guid));
            dt.Rows.Add(TZ_CI.ClientGUID);

            sendQuery.DS.Tables.Add(_tableRates[keyCurrencyCode].Copy());

            // Wywołujemy rozkaz wysłania do serwera
            using (var queryRes = await TZ_CI.QueryManager.TaskQuery(sendQuery))
            {
                if (queryRes.Result != TzCommandError.NONE)
                {
                    var errMess = queryRes.GetErrorMessage();
                    throw new Exception("Error: " + errMess);
                }
            }
        }
    }

    public void Reset()
    {
        // Reset replaces the dictionary without disposing the cached tables.
        _tableRates = new Dictionary<string, DataTable>();
    }
}
