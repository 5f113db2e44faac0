using System.Data;
using System.Net.Http;
using IxtaVik;
using JalraRex;

namespace RenvaVex;

/// <summary>
/// Reads the bank master table from the bank master service (TzTypesSettings.BankMasterUrl), which
/// answers the banks as DataSet XML; the table is named "Bank" as the bank synchronization reads it.
/// </summary>
public static class BankTableRetreiver
{
    public static async Task<DataTable> GetBankTable(CancellationToken cancellationToken)
    {
        using var client = new HttpClient();
        using var stream = await client.GetStreamAsync(TzTypesSettings.BankMasterUrl, cancellationToken);
        return ServiceTable.Read(stream, TzBankSynchronizer.BankTableName);
    }
}

/// <summary>The table of a service's DataSet XML answer, by name or else its first, under the name given (empty when the answer holds none).</summary>
internal static class ServiceTable
{
    public static DataTable Read(Stream stream, string tableName)
    {
        using var ds = new DataSet();
        ds.ReadXml(stream);
        DataTable table = ds.Tables[tableName] ?? (ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable());
        ds.Tables.Remove(table);
        table.TableName = tableName;
        return table;
    }
}
