using System.Data;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using PelriDor;
using PelvaTor;
using TelbeNix.UserManagement;

/// <summary>
/// The client list of 010's user management (under Xvfb on Linux), fed by a loopback server: its
/// filter row narrows the server's clients by several columns at once.
/// </summary>
public class ClientListTests
{
    /// <summary>Shows the list filled with the server's clients and hands its grid to check.</summary>
    private static void WithClientList(Action<TzGrid> check)
    {
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.ClientGlobalSelectNoJoin)
            {
                DataTable clients = answer.DS.Tables.Add(TzTableProvider.Instance.GetTableName(TzTable.Client));
                clients.Columns.Add(new TzFieldInfo(TzClientFilter.ClientGuid).Name, typeof(Guid));
                clients.Columns.Add(new TzFieldInfo(TzClientFilter.ClientCode).Name, typeof(string));
                clients.Columns.Add(new TzFieldInfo(TzClientFilter.ClientName).Name, typeof(string));
                clients.Columns.Add(new TzFieldInfo(TzClientFrnFilter.ClientCnnDatabase).Name, typeof(string));
                foreach (Enum count in new Enum[] { TzClientFrnFilter.UseDmsCount, TzClientFrnFilter.UseObbenixScanCount,
                    TzClientFrnFilter.UseObbenixArchiveCount, TzClientFrnFilter.UseDocuwareCount, TzClientFrnFilter.UseEInvoiceCount })
                    clients.Columns.Add(new TzFieldInfo(count).Name, typeof(int));
                clients.Rows.Add(Guid.NewGuid(), "100", "ACME", "ACME_DB", 1, 0, 0, 0, 0);
                clients.Rows.Add(Guid.NewGuid(), "200", "Beta", "BETA_DB", 1, 0, 0, 0, 0);
                clients.Rows.Add(Guid.NewGuid(), "300", "Gamma", "GAMMA_DB", 3, 0, 0, 0, 0);
                clients.Rows.Add(Guid.NewGuid(), "400", "Delta", "DELTA_DB", 0, 0, 0, 0, 0);
            }
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var ui = new UiThread())
        using (var form = new Form())
        using (var list = new ClientListControl { Dock = DockStyle.Fill })
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            form.Controls.Add(list);
            form.Show();
            ui.WaitFor(list.RefreshData(manager));
            var grid = (TzGrid)list.Controls.Find("dg_Clients", true).Single();
            Assert.Equal(4, grid.Rows.Count);
            check(grid);
        }
    }

    private static string[] Shown(TzGrid grid) => grid.Rows.Cast<TzRow>().Select(r => r["colClient"].StringValue).ToArray();

    [Fact]
    public void AnInclusiveCountFilterStillLetsTheOtherColumnsFilterTheClients()
    {
        WithClientList(grid =>
        {
            // The user filters the DMS count to at least one, then the client name to ACME: Beta
            // has one DMS too, but not the name.
            Assert.True(grid.FilterColumn("useDmsCount", ">=1"));
            Assert.True(grid.FilterColumn("colClient", "ACME"));
            Assert.Equal(new[] { "ACME" }, Shown(grid));
        });
    }

    [Fact]
    public void TheEmptyFilterOnACountShowsTheClientsWithoutAny()
    {
        WithClientList(grid =>
        {
            using (var timer = new Timer { Interval = 50 })
            {
                // A refused filter comes up as a message box; it is closed.
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Close();
                };
                timer.Start();
                // A count of none shows as an empty cell: the usual filter for empty cells, ="".
                Assert.True(grid.FilterColumn("useDmsCount", "=\"\""));
            }
            Assert.Equal(new[] { "Delta" }, Shown(grid));
        });
    }
}
