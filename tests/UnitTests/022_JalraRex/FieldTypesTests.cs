using System.Net;
using System.Net.Sockets;
using IxtaVik;
using Moq;
using UnitTests.ModulesServer;

namespace UnitTests.JalraRex;

/// <summary>
/// The fields of the build's field enums carry their stored types: the legacy server's input
/// checks take the typed columns that its callers send, and a Guid key is written by the insert.
/// </summary>
[Collection(ModulesHost.Collection)]
public class FieldTypesTests(ModulesHost host)
{
    [Fact]
    public void The_currency_synchronisations_input_passes_its_check_and_stops_at_the_client_database()
    {
        using var tcp = new TcpClient();
        tcp.Connect(IPAddress.Loopback, host.ProxyPort);
        NetworkStream stream = tcp.GetStream();
        stream.ReadTimeout = 60000;
        var login = ModulesHost.LoginQuery(ModulesHost.SysLogin, ModulesHost.SysPassword, true);
        Assert.Equal(TzCommandError.Done, ModulesHost.Exchange(stream, login).Result);

        // As SyncCurrencyAction sends it: the client by its GUID, and the rate service's table.
        var query = new TzQuery(TzCommand.SENDCURRENCYRATE);
        var client = query.DS.Tables.Add("Client");
        client.Columns.Add("GUID", typeof(Guid));
        client.Rows.Add(Guid.NewGuid());
        var rates = query.DS.Tables.Add(global::RenvaVex.CurrencyTableRetreiver.CurrencyTableName);
        rates.Columns.Add("isoCode", typeof(string));
        rates.Columns.Add("unit", typeof(decimal));
        rates.Columns.Add("decPlaces", typeof(int));
        rates.Columns.Add("date", typeof(DateTime));
        rates.Columns.Add("rate", typeof(decimal));
        rates.Rows.Add("EUR", 1m, 2, DateTime.Today, 0.93m);

        // The server sends the exception's text as a message of its own before the answer.
        var texts = new List<string>();
        TzQuery answer = ModulesHost.Exchange(stream, query, texts);

        // Checked, the rates go to the client's database: its lookup opens the SQL Server
        // connection, whose innermost error (a socket's) the server sends as the exception.
        Assert.Equal(TzCommandError.InternalException, answer.Result);
        Assert.Contains(texts, t => t.StartsWith("[SENDCURRENCYRATE] Exception: "));
    }

    [Fact]
    public void The_insert_of_a_guid_keyed_table_writes_the_key_it_creates()
    {
        var session = new Mock<IDBInfo>();
        session.SetupGet(s => s.Login).Returns(string.Empty);
        var dbm = new TzDBManager(session.Object) { Table = TzTable.Invoice };

        Assert.Equal(TzDBManager.PKeyTypeEnum.GUID, dbm.PKeyType);
        Assert.NotEqual(TzCommandError.NOERROR, dbm.dbInsert());

        Guid key = dbm.DataRow.PKey.GuidValue;
        Assert.NotEqual(Guid.Empty, key);
        Assert.StartsWith("INSERT INTO [Invoice] ( [Invoice].[invoiceID], ", dbm.CommandText);
    }

    [Fact]
    public void The_template_handlers_select_the_template_and_its_records_by_their_stored_columns()
    {
        var session = new Mock<IDBInfo>();
        session.SetupGet(s => s.Login).Returns(string.Empty);
        var dbm = new TzDBManager(session.Object) { Table = TzTable.Template };

        // As GetTemplate selects them: the template by its key and the session's client, then its records.
        dbm.SelFlt = dbm.SelFlt.Empty | TzTemplateFilter.Guid;
        dbm.Criteria.Add(TzTemplateFilter.Guid, TzSQLOperator.eq, Guid.NewGuid());
        dbm.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.eq, 3);
        dbm.dbSelect(out System.Data.DataTable _);
        Assert.Matches(@"WHERE\s+\[Template\]\.\[templateID\] = @P\d+ AND \[Template\]\.\[clientFID\] = @P\d+", dbm.CommandText);

        dbm.Table = TzTable.TemplateRecord;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.Criteria.Add(TzTemplateRecordFilter.TemplateGuid, TzSQLOperator.eq, Guid.NewGuid());
        dbm.dbSelect(out System.Data.DataTable _);
        Assert.Matches(@"\[actionID\] FROM \[TemplateRecord\]\s+WHERE\s+\[TemplateRecord\]\.\[templateFID\] = @P\d+", dbm.CommandText);
    }

    [Fact]
    public async Task A_bank_as_a_client_writes_it_passes_SaveBanks_check_and_goes_on_to_the_import()
    {
        // A session of the host's legacy server, as its modules open one. SaveBank is a user
        // command (the system login's command set answers NotImplemented), and a user login
        // needs the master database on SQL Server: the session is marked as a user's.
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        session.IsSysLogin = false;

        // The Bank table's columns, less the client (the handler leaves it to the session).
        using var query = new TzQuery(TzCommand.SaveBank);
        var bank = query.DS.Tables.Add("Bank");
        bank.Columns.Add("bankID", typeof(int));
        bank.Columns.Add("code", typeof(string));
        bank.Columns.Add("COUNTRYFID", typeof(int));
        bank.Columns.Add("SWIFT", typeof(string));
        bank.Rows.Add(-1, "9000", -1, "POFICHBEXXX");

        // Checked, the row goes to the import, whose select has no database connection here.
        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.InternalException, answer.Result);
    }

    [Fact]
    public async Task A_new_account_as_a_client_writes_it_passes_NewAccounts_checks_and_goes_on_to_the_rights()
    {
        // A user session of the host's legacy server, as in the SaveBank test above.
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        session.IsSysLogin = false;

        // Both tables with every column the checks name, by stored name and .NET type.
        using var query = new TzQuery(TzCommand.NewAccount);
        Table(query.DS, "Account",
            (-1, "accountID currencyFID accCOAFID AccTypeFID ATFID CollectionFID ContraAccountID CostCenterFID vatFID"),
            (0, "AccountNumber index IsCurrencyRevalCredit IsCurrencyRevalDebit TZAB_IS_COMMENT"),
            (false, "isMoneyAcc accFrnIsFCAcc accIsCustAcc BalActive FromClientDB Internal IsCompanyAccount ISDEDUCTINGBILL IsPaymentAccount"),
            ("1020", "AccountNr Code ControlGroup Description ElmParent LOGIN Name Name2 Status SubGis"),
            (0m, "Balance BalanceFC CurrentBalance EndBalance postfixAmount prefixAmount StartingBalance StartingBalanceFC"));
        Table(query.DS, "COATreeView",
            (-1, "coaTreeViewID userFID accAreaFID AccountFID clientFID COA_FID CoaTreeViewID_Parent CoaTreeViewID_Previous compareFID " +
                 "cotrvAccAreaFID cotrvBlockCOAViewItemFID cotrvCOAViewFID cotrvParentCOAViewItemFID FRTreeViewID GROUP_ID itemParentID " +
                 "Level Parent parentFID ParentID ptrFID ReportGroupFID tvColumnID tvFatherID tvFmtID tvPreviousID"),
            (0, "ACCOUNT_ACTIVE BackColor BaseType FolderOrder linesBefore Ord SortedOrder sortOrder tvLocked type"),
            (false, "coaCredit InBalanceSh isCredit"),
            ("1020", "code name AccountCode AccountName AccountName2 codeFrom codeTill cotrvStatementCode eItemNumber itemName itemName2 " +
                     "Name2 number Remarks Title tvCode tvDescription tvPrecision itemCode"),
            (DateTime.Today, "modifyDate updateTime"),
            (0m, "Sum"));

        // Checked, the input reaches the rights check, which a session with no user's rights fails.
        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.UserNotAuthorized, answer.Result);
    }

    [Fact]
    public async Task A_server_status_request_naming_a_client_and_no_fiscal_year_goes_on_to_look_the_client_up()
    {
        // A system session of the host's legacy server: GetServerStatus is a system command.
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();

        // The client by name and a null fiscal year name, which asks for the newest year.
        using var query = new TzQuery(TzCommand.GetServerStatus);
        var settings = query.DS.Tables.Add("Settings");
        settings.Columns.Add("clientName", typeof(string));
        settings.Columns.Add("fiscalYearName", typeof(string));
        settings.Rows.Add("Muster AG", DBNull.Value);

        // Read, the request looks the client up by name; with no database reached, the server's
        // cache knows no client.
        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.ClientNameIsEmpty, answer.Result);
    }

    [Fact]
    public async Task A_REST_certificate_as_the_client_sends_it_with_no_instance_is_stored_on_the_servers_instance()
    {
        // A system session of the host's legacy server: SetRestCertificate is a system command.
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        ObbenixInstance instance = host.LegacyServer.Settings.Current;
        instance.RestCertThumbprint = "0A1B2C";

        // As RestServerSertificateManager sends it: the thumbprint only, empty to remove the certificate.
        using var query = new TzQuery(TzCommand.SetRestCertificate);
        var certificate = query.DS.Tables.Add("Certificate");
        certificate.Columns.Add("thumbPrint", typeof(string));
        certificate.Rows.Add(string.Empty);

        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.NoError, answer.Result);
        Assert.Equal(string.Empty, instance.RestCertThumbprint);
    }

    [Fact]
    public void An_error_with_a_description_after_one_without_adds_the_description_column()
    {
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        var ds = new System.Data.DataSet();

        session.AddErrorMessage("Locked", null, ds);
        session.AddErrorMessage("Failed", "Timeout", ds);

        Assert.Equal("Timeout", ds.Tables["ErrorMessage"].Rows[1]["description"]);
    }

    private static void Table(System.Data.DataSet ds, string name, params (object value, string columns)[] groups)
    {
        var table = ds.Tables.Add(name);
        var row = table.NewRow();
        foreach (var (value, columns) in groups)
        {
            foreach (string column in columns.Split(' '))
            {
                table.Columns.Add(column, value.GetType());
                row[column] = value;
            }
        }
        table.Rows.Add(row);
    }
}
