using System.Data;
using IxtaVik;
using PelvaTor;

/// <summary>
/// The login as the legacy server (022) answers it: its "Current" row names the client by GUID,
/// so the client manager (030) renumbers the clients and attaches the fiscal years and VAT periods
/// through the client GUID column that the server writes on them.
/// </summary>
public class LoginGuidModeTests
{
    private static readonly Guid ClientA = new Guid("5d7e0d1e-0000-4000-8000-0000000000a1");
    private static readonly Guid ClientB = new Guid("5d7e0d1e-0000-4000-8000-0000000000b2");

    /// <summary>A fiscal year or VAT period row the way the server exports its cache rows: the client GUID under the foreign field the server reads it by.</summary>
    private static void AddRow(DataTable table, TzTable tableEnum, Enum idField, int id, Enum clientGuidField, Guid clientGuid)
    {
        var row = new TzDataRow(tableEnum);
        row[idField].Value = id;
        row[clientGuidField].Value = clientGuid;
        foreach (DataColumn column in row.Table.Columns)
            if (!table.Columns.Contains(column.ColumnName))
                table.Columns.Add(column.ColumnName, column.DataType);
        table.Rows.Add(table.NewRow());
        row.ExportToDataRow(table.Rows[table.Rows.Count - 1]);
    }

    private static TzQuery Serve(TzQuery query)
    {
        if (query.Cmd != TzCommand.Login)
            return new TzQuery { Result = TzCommandError.ClientDenied };
        var answer = new TzQuery { Result = TzCommandError.NoError };
        DataTable clients = answer.DS.Tables.Add("Client");
        clients.Columns.Add("clientID", typeof(int));
        clients.Columns.Add("GUID", typeof(Guid));
        clients.Columns.Add("name", typeof(string));
        clients.Rows.Add(7, ClientA, "Alpha AG");
        clients.Rows.Add(9, ClientB, "Beta GmbH");
        DataTable years = answer.DS.Tables.Add("FiscalYear");
        AddRow(years, TzTable.FiscalYear, TzFiscalYearFilter.fiscalYearID, 30, TzFiscalYearFrnFilter.ClientGUID, ClientA);
        AddRow(years, TzTable.FiscalYear, TzFiscalYearFilter.fiscalYearID, 41, TzFiscalYearFrnFilter.ClientGUID, ClientB);
        AddRow(years, TzTable.FiscalYear, TzFiscalYearFilter.fiscalYearID, 42, TzFiscalYearFrnFilter.ClientGUID, ClientB);
        DataTable periods = answer.DS.Tables.Add("VATPeriod");
        AddRow(periods, TzTable.VATPeriod, TzVATPeriodFilter.VATPeriodId, 5, TzVATPeriodFrnFilter.ClientGUID, ClientB);
        DataTable current = answer.DS.Tables.Add("Current");
        current.Columns.Add("currClientGUID", typeof(Guid));
        current.Columns.Add("currClientFID", typeof(int));
        current.Columns.Add("currFiscalYearFID", typeof(int));
        current.Columns.Add("currVatPeriodFID", typeof(int));
        current.Columns.Add("currRepLanguageFID", typeof(int));
        current.Rows.Add(ClientB, 9, 42, 5, -1);
        return answer;
    }

    [Fact]
    public void FiscalYearsAndVatPeriodsAttachToTheirClientByGuid()
    {
        using (var server = new ClientManagerTests.LoopbackServer(Serve))
        using (var manager = new TzClientManager(true, false))
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            Assert.Equal(ClientB, manager.Client.GUID);
            Assert.Equal(new[] { 41, 42 }, manager.Client.FiscalYears.Select(f => f.ID));
            Assert.Equal(42, manager.FiscalYear.ID);
            Assert.Equal(new[] { 30 }, manager.Clients.Single(c => c.GUID == ClientA).FiscalYears.Select(f => f.ID));
            Assert.Single(manager.Client.VatPeriods);
        }
    }
}
