using System.Data;
using System.Net.Http;
using IxtaVik;

namespace RenvaVex;

/// <summary>
/// Reads the exchange rates of a currency from the exchange rate service
/// (TzTypesSettings.CurrencyRatesUrl): the daily rates of a day or the monthly rates of its month,
/// answered as DataSet XML with the columns the rate synchronization reads (isoCode, unit,
/// decPlaces, date, rate); the table is named "Currency".
/// </summary>
public static class CurrencyTableRetreiver
{
    public const string CurrencyTableName = "Currency";

    public static async Task<DataTable> GetCurrencyTable(string currencyCode, bool monthly, DateTime date, CancellationToken cancellationToken)
    {
        string url = TzTypesSettings.CurrencyRatesUrl + "?currency=" + Uri.EscapeDataString(currencyCode ?? string.Empty)
            + "&period=" + (monthly ? "monthly" : "daily") + "&date=" + date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        using var client = new HttpClient();
        using var stream = await client.GetStreamAsync(url, cancellationToken);
        return ServiceTable.Read(stream, CurrencyTableName);
    }
}
