using System.Data;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using PelvaTor;
using TelbeNix;

/// <summary>
/// The grid screens of 010 (under Xvfb on Linux): the client selection fed with the clients that
/// the client manager brings from a loopback server, and the grid's filter rules.
/// </summary>
public class GridScreenTests
{
    /// <summary>The login's answer: two clients, the first one linking documents already.</summary>
    private static TzQuery Serve(TzQuery query)
    {
        // Only the login is answered; any other command gets ClientDenied, so a test that sends a
        // different query fails at that query.
        if (query.Cmd != TzCommand.Login)
            return new TzQuery { Result = TzCommandError.ClientDenied };
        var answer = new TzQuery { Result = TzCommandError.NoError };
        DataTable info = answer.DS.Tables.Add("Info");
        info.Columns.Add("access_token", typeof(string));
        info.Columns.Add("hasReportLicense", typeof(bool));
        info.Rows.Add("token-1", false);
        DataTable sar = answer.DS.Tables.Add("SAR");
        sar.Columns.Add("sar", typeof(string));
        sar.Columns.Add("Permissions", typeof(string[]));
        sar.Rows.Add("", new string[0]);
        DataTable clients = answer.DS.Tables.Add("Client");
        clients.Columns.Add("clientID", typeof(int));
        clients.Columns.Add("GUID", typeof(Guid));
        clients.Columns.Add("name", typeof(string));
        clients.Columns.Add("code", typeof(string));
        clients.Columns.Add("VATRequired", typeof(bool));
        clients.Columns.Add("linkDocuments", typeof(bool));
        // Alpha already links documents and Beta does not, so Alpha is the only client ticked when
        // the selection opens.
        clients.Rows.Add(1, Guid.NewGuid(), "Alpha AG", "A", false, true);
        clients.Rows.Add(2, Guid.NewGuid(), "Beta GmbH", "B", false, false);
        DataTable years = answer.DS.Tables.Add("FiscalYear");
        years.Columns.Add("fiscalYearID", typeof(int));
        years.Columns.Add("name", typeof(string));
        years.Columns.Add("dateFrom", typeof(DateTime));
        years.Columns.Add("dateUntil", typeof(DateTime));
        years.Columns.Add("currClientFID", typeof(int));
        years.Rows.Add(11, "2025", new DateTime(2025, 1, 1), new DateTime(2025, 12, 31), 1);
        DataTable current = answer.DS.Tables.Add("Current");
        current.Columns.Add("currClientFID", typeof(int));
        current.Columns.Add("currFiscalYearFID", typeof(int));
        current.Columns.Add("currVatPeriodFID", typeof(int));
        current.Columns.Add("currRepLanguageFID", typeof(int));
        // The current row points at client 1 and fiscal year 11; the VAT period and report
        // language are given as -1.
        current.Rows.Add(1, 11, -1, -1);
        return answer;
    }

    [Fact]
    public void ClientSelectionShowsTheLoggedInClientsAndWritesTheTicksBack()
    {
        using (var server = new ClientManagerTests.LoopbackServer(Serve))
        using (var manager = new TzClientManager(true, false))
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            using (var form = new TzFormClientSelection())
            {
                form.FillData(manager.Clients.ToList());
                form.Show();
                // Let the shown form handle its pending messages before its controls are looked up
                // and read.
                Application.DoEvents();
                var grid = (TzGrid)form.Controls.Find("gridClientSelect", true).Single();
                var ok = (Button)form.Controls.Find("btn_OK", true).Single();
                Assert.Equal(new[] { "A", "B" }, grid.Rows.Cast<TzRow>().Select(r => r["code"].StringValue));
                Assert.Equal(new[] { "Alpha AG", "Beta GmbH" }, grid.Rows.Cast<TzRow>().Select(r => r["name"].StringValue));
                Assert.True(ok.Enabled);
                // The initial selection comes from linkDocuments in Serve: only Alpha's is true.
                Assert.Equal(new[] { "Alpha AG" }, form.SelectedClients.Select(c => c.Name));

                // The ticks are swapped before OK. The manager's clients must then show them the
                // other way round: Alpha no longer links documents and Beta does.
                grid.Rows[0]["selected"].Value = false;
                grid.Rows[1]["selected"].Value = true;
                ok.PerformClick();
                Assert.False(manager.Clients[0][TzClientFrnFilter.LinkDocuments].BooleanValue);
                Assert.True(manager.Clients[1][TzClientFrnFilter.LinkDocuments].BooleanValue);
            }
        }
    }

    private static TzGrid NumberGrid(params decimal[] values)
    {
        // Filtering is switched on so that FilterColumn can hide rows of this grid.
        var grid = new TzGrid { CanSearch = true, AllowFiltering = true, ConfigActive = false };
        grid.Columns.Add(new TzColumn { Name = "amount", Caption = "Amount", EditControl = new TzGridNumberEdit() });
        foreach (decimal value in values)
        {
            TzRow row = grid.NewRow();
            row["amount"].Value = value;
            grid.Rows.Add(row);
        }
        return grid;
    }

    [Fact]
    public void NumberFilterKeepsTheRowsInTheRangeAndFilterTextIsParsedByTheColumnEditor()
    {
        using (var form = new Form())
        {
            TzGrid grid = NumberGrid(1m, 5m, 9m, 12m);
            form.Controls.Add(grid);
            form.Show();
            // "4-10" is a range. Of 1, 5, 9 and 12, only 5 and 9 lie between 4 and 10 and stay
            // visible.
            Assert.True(grid.FilterColumn(grid.Columns["amount"], "4-10"));
            Assert.Equal(new[] { 5m, 9m }, grid.Rows.Cast<TzRow>().Select(r => Convert.ToDecimal(r["amount"].Value)));
            // An empty filter text lifts the filter and brings back all four rows.
            Assert.True(grid.FilterColumn(grid.Columns["amount"], ""));
            Assert.Equal(4, grid.Rows.Count);

            // A lower bound with "=" keeps the bound itself.
            object value = null, min = null, max = null;
            bool equal = false, invert = false, empty = false;
            // The column's edit control parses the filter text itself. ">=5" gives min 5, with
            // equal set because the bound is included.
            Assert.True(((IControlsInfo)grid.Columns["amount"].EditControl).ParseFilter(">=5", ref value, ref min, ref max, ref equal, ref invert, ref empty));
            Assert.Equal(5m, Convert.ToDecimal(min));
            Assert.True(equal);
        }
    }

    [Fact]
    public void DateJokerRangesReadAgainstTheFiscalYear()
    {
        var manager = new TzDateTimeJockerManager(new DateTime(2025, 4, 1), new DateTime(2026, 3, 31));
        string[] texts = null;
        DateTime[] dates = null;
        bool equal = false;
        // The fiscal year is 1.4.2025 to 31.3.2026. "<.<.<" takes its start, so the range runs
        // from 1.4.2025 (dates[1]) to 15.6.2025 (dates[2]).
        Assert.True(manager.GetDateRange("<.<.<-15.06.2025", ref texts, ref dates, ref equal));
        Assert.Equal(new DateTime(2025, 4, 1), dates[1]);
        Assert.Equal(new DateTime(2025, 6, 15), dates[2]);
        Assert.True(equal);
        // Text with no date in it is rejected.
        Assert.False(manager.GetDateRange("no date", ref texts, ref dates, ref equal));
        // A plain date is read day first, as jokers are, whatever the culture.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Under en-US a date is read month first. Switching to it shows that the day-first reading
        // does not come from the culture; finally restores the thread's culture for the tests that
        // follow.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        try
        {
            Assert.True(manager.GetDate("01.06.2025", out DateTime plain));
            Assert.Equal(new DateTime(2025, 6, 1), plain);
        }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

        string joker = null;
        // Only the day of "01.<.<" is replaced by the given date's day, 15; the "<" parts stay as
        // they are.
        Assert.True(manager.TryToChangeJoker(new DateTime(2025, 4, 15), "01.<.<", ref joker));
        Assert.Equal("15.<.<", joker);
    }
}
