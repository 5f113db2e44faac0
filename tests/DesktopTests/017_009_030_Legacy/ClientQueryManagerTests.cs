using System.Data;
using System.Threading;
using IxtaVik;
using Obbenix.Fa.Legacy.Client.Services;
using PelvaTor;

/// <summary>
/// The client manager (030) over a loopback server that speaks the TzQuery protocol: the login
/// brings the user's clients with their fiscal years, a client query goes through it, the
/// client framework's legacy services (027) are built on the logged-in manager, and a notice of the
/// server reaches the manager's case for it. The legacy server logs a user in to a client only
/// with its SQL Server databases, which can't run here: the loopback server stands in for it.
/// </summary>
public class ClientQueryManagerTests
{
    private static readonly Guid ClientA = new Guid("5d7e0d1e-0000-4000-8000-00000000000a");
    private static readonly Guid ClientB = new Guid("5d7e0d1e-0000-4000-8000-00000000000b");

    /// <summary>The login's answer as the server builds it: Info, SAR, the clients and the current state (client B, fiscal year 21).</summary>
    private static TzQuery LoginAnswer()
    {
        var answer = new TzQuery { Result = TzCommandError.NoError };
        DataTable info = answer.DS.Tables.Add("Info");
        info.Columns.Add("access_token", typeof(string));
        info.Columns.Add("hasReportLicense", typeof(bool));
        info.Rows.Add("token-1", false);
        DataTable sar = answer.DS.Tables.Add("SAR");
        sar.Columns.Add("sar", typeof(string));
        sar.Columns.Add("Permissions", typeof(string[]));
        sar.Rows.Add("", new[] { "reporting.view" });
        DataTable clients = answer.DS.Tables.Add("Client");
        clients.Columns.Add("clientID", typeof(int));
        clients.Columns.Add("GUID", typeof(Guid));
        clients.Columns.Add("name", typeof(string));
        clients.Columns.Add("code", typeof(string));
        clients.Columns.Add("VATRequired", typeof(bool));
        clients.Rows.Add(1, ClientA, "Alpha AG", "A", false);
        clients.Rows.Add(2, ClientB, "Beta GmbH", "B", true);
        DataTable years = answer.DS.Tables.Add("FiscalYear");
        years.Columns.Add("fiscalYearID", typeof(int));
        years.Columns.Add("name", typeof(string));
        years.Columns.Add("dateFrom", typeof(DateTime));
        years.Columns.Add("dateUntil", typeof(DateTime));
        years.Columns.Add("currClientFID", typeof(int));
        years.Rows.Add(11, "2025", new DateTime(2025, 1, 1), new DateTime(2025, 12, 31), 1);
        years.Rows.Add(20, "2024", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), 2);
        years.Rows.Add(21, "2025", new DateTime(2025, 1, 1), new DateTime(2025, 12, 31), 2);
        DataTable current = answer.DS.Tables.Add("Current");
        current.Columns.Add("currClientFID", typeof(int));
        current.Columns.Add("currFiscalYearFID", typeof(int));
        current.Columns.Add("currVatPeriodFID", typeof(int));
        current.Columns.Add("currRepLanguageFID", typeof(int));
        current.Rows.Add(2, 21, -1, -1);
        return answer;
    }

    /// <summary>The server: the login as above, SetGlobalFiscalYear echoes the year, GetVat sends two codes; it refuses the rest.</summary>
    internal static TzQuery Serve(TzQuery query)
    {
        switch (query.Cmd)
        {
            case TzCommand.Login:
                return LoginAnswer();
            case TzCommand.SetGlobalFiscalYear:
                var answer = new TzQuery { Result = TzCommandError.NoError };
                DataTable current = answer.DS.Tables.Add("Current");
                current.Columns.Add("currFiscalYearFID", typeof(int));
                current.Columns.Add("currVatPeriodFID", typeof(int));
                current.Rows.Add((int)query.DS.Tables["Current"].Rows[0]["currFiscalYearFID"], 7);
                return answer;
            case TzCommand.GetVat:
                var vats = new TzQuery { Result = TzCommandError.NoError };
                DataTable vat = vats.DS.Tables.Add("VAT");
                vat.Columns.Add("vatID", typeof(int));
                vat.Columns.Add("code", typeof(string));
                vat.Columns.Add("description", typeof(string));
                vat.Columns.Add("rate", typeof(decimal));
                vat.Columns.Add("quote", typeof(decimal));
                vat.Rows.Add(1, "N81", "Normal", 8.1m, 100m);
                vat.Rows.Add(2, "R26", "Reduced", 2.6m, 100m);
                return vats;
            default:
                return new TzQuery { Result = TzCommandError.ClientDenied };
        }
    }

    private static TzClientManager LoggedIn(ClientManagerTests.LoopbackServer server)
    {
        var manager = new TzClientManager(true, false);
        Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
        return manager;
    }

    [Fact]
    public void LoginLoadsTheClientsAndAFiscalYearQueryChangesTheCurrentYear()
    {
        using (var server = new ClientManagerTests.LoopbackServer(Serve))
        using (TzClientManager manager = LoggedIn(server))
        {
            Assert.Equal(new[] { "Alpha AG", "Beta GmbH" }, manager.Clients.Select(c => c.Name));
            Assert.Equal(ClientB, manager.Client.GUID);
            Assert.Equal(new[] { 20, 21 }, manager.Client.FiscalYears.Select(f => f.ID));
            Assert.Equal(21, manager.FiscalYear.ID);

            int refreshed = 0;
            manager.GlobalDataRefreshed += _ => refreshed++;
            Assert.Equal(TzCommandError.NoError, manager.SetGlobalFiscalYear(20));
            Assert.Equal(20, manager.FiscalYear.ID);
            Assert.Equal(1, refreshed);
            Assert.Equal(20, (int)server.Received.Last().DS.Tables["Current"].Rows[0]["currFiscalYearFID"]);

            // A client the server refuses leaves the current one as it was.
            Assert.NotEqual(TzCommandError.NoError, manager.SetGlobalClient(ClientA));
            Assert.Equal(ClientB, manager.Client.GUID);
        }
    }

    [Fact]
    public void LegacyServicesAreBuiltOnTheLoggedInManager()
    {
        using (var server = new ClientManagerTests.LoopbackServer(Serve))
        using (TzClientManager manager = LoggedIn(server))
        {
            var builder = new LegacyServiceBuilder(manager);
            var legacy = builder.GetLegacyManager();
            Assert.True(legacy.Login());
            Assert.Equal("token-1", legacy.InfoProperties["access_token"]);
            Assert.Equal(false, legacy.InfoProperties["hasReportLicense"]);
            Assert.Equal(new[] { "reporting.view" }, (string[])legacy.InfoProperties["Permissions"]);
            Assert.IsType<string>(legacy.InfoProperties["modulesApiUrl"]);
            Assert.IsType<bool>(legacy.InfoProperties["isDebugMode"]);
            Assert.IsType<string>(legacy.InfoProperties["localizationCode"]);

            Assert.Equal(new[] { ClientA, ClientB }, legacy.Tenants.Select(t => t.Id));
            Assert.Equal("Beta GmbH", legacy.Tenant.Name);
            Assert.True(legacy.Tenant.VatRequired);
            Assert.Equal(new[] { 20, 21 }, legacy.Tenant.FiscalYears.Select(f => f.Id));
            Assert.Equal(new DateTime(2025, 1, 1), legacy.FiscalYear.DateFrom);

            var vats = builder.CreateVatService().GetAll(CancellationToken.None).Result;
            Assert.Equal(new[] { "N81", "R26" }, vats.Select(v => v.Code));
            Assert.Equal(8.1m, vats[0].Rate);

            // No licence is loaded: every module stays unlicensed.
            Assert.False(builder.CreateLicenseService().IsModuleLicensed("REPORTING"));
        }
    }

    /// <summary>
    /// The server's cache-clear notice, as TzNetClient.QueueClearClientCache sends it after a VAT
    /// change, reaches the manager's settings-edit case: the VAT codes are read again.
    /// </summary>
    [Fact]
    public void TheServersCacheClearNoticeMakesTheVatCodesBeReadAgain()
    {
        using (var server = new ClientManagerTests.LoopbackServer(Serve))
        using (TzClientManager manager = LoggedIn(server))
        {
            int VatReads()
            {
                lock (server.Received)
                    return server.Received.Count(q => q.Cmd == TzCommand.GetVat);
            }
            manager.GetVatCodesByDate(DateTime.Today, out _);
            manager.GetVatCodesByDate(DateTime.Today, out _);
            Assert.Equal(1, VatReads());

            using (var notice = new TzQuery(TzCommand.ClientCacheClear))
            {
                notice.QueryType = TzQueryType.Notify;
                DataTable table = notice.DS.Tables.Add("Settings");
                table.Columns.Add("clearBalance", typeof(bool));
                table.Columns.Add("clearVat", typeof(bool));
                table.Rows.Add(false, true);
                server.Push(notice);
            }
            SpinWait.SpinUntil(() => manager.GetVatCodesByDate(DateTime.Today, out _) != null && VatReads() == 2, 10000);
            Assert.Equal(2, VatReads());
        }
    }
}
