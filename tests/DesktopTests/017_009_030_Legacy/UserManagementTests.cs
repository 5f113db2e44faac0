using System.Data;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using PelriDor;
using PelvaTor;
using TelbeNix.UserManagement;

/// <summary>
/// The user management screens of 010 (under Xvfb on Linux): a client's user picker against the
/// modules server (logged in as sys), and the user list fed by a loopback server through the client
/// manager.
/// </summary>
public class UserManagementTests
{
    private static readonly Guid ClientGuid = Guid.NewGuid();

    /// <summary>Four users: an Obbenix and web user, an API user, an inactive one and one of a company licence.</summary>
    private static TzQuery Serve(TzQuery query, List<TzQuery> written)
    {
        var answer = new TzQuery { Result = TzCommandError.NoError };
        if (query.Cmd == TzCommand.USERACCOUNT_READ)
        {
            // The server names the table as its _FRM_UserAccount table is stored.
            DataTable users = answer.DS.Tables.Add(TzTableProvider.Instance.GetTableName(TzTable._FRM_UserAccount));
            users.Columns.Add("login", typeof(string));
            users.Columns.Add("name", typeof(string));
            users.Columns.Add("userGroupName", typeof(string));
            users.Columns.Add("COMPANYNAME", typeof(string));
            users.Columns.Add("isInactive", typeof(bool));
            users.Columns.Add("isObbenixUser", typeof(bool));
            users.Columns.Add("isWebUser", typeof(bool));
            users.Columns.Add("isAPIUser", typeof(bool));
            users.Rows.Add("anna", "Anna Muster", "Administrator", "", false, true, true, false);
            users.Rows.Add("ben", "Ben Bot", "Guest", "", false, false, false, true);
            users.Rows.Add("carl", "Carl Alt", "Guest", "", true, true, false, false);
            users.Rows.Add("dora", "Dora Firma", "Power User", "Acme AG", false, true, false, false);
            DataTable license = answer.DS.Tables.Add("LicenseInfo");
            license.Columns.Add("obbenixUsersCount", typeof(int));
            license.Columns.Add("webUsersCount", typeof(int));
            license.Columns.Add("apiUsersCount", typeof(int));
            license.Rows.Add(5, 2, 1);
        }
        else if (query.Cmd == TzCommand.WRITE_USERCLIENTS)
            written.Add(query);
        return answer;
    }

    [Fact]
    public void ClientsUserPickerOpensWithTheServersAnswers()
    {
        using (TzBaseClientManager manager = ModulesServer.SysLogin())
        using (var owner = new Form())
        using (var timer = new Timer { Interval = 50 })
        using (var ui = new UiThread())
        {
            owner.Show();
            TzCommandError read = TzCommandError.Unknown;
            int shown = -1;
            bool confirmed = false;
            // The picker is modal: what it shows is read and it is confirmed from within its loop.
            timer.Tick += (sender, e) =>
            {
                UserListForm picker = Application.OpenForms.OfType<UserListForm>().FirstOrDefault();
                if (picker == null)
                    return;
                timer.Stop();
                read = manager.CmdError;
                shown = ((TzGrid)picker.Controls.Find("dg_Users", true).Single()).Rows.Count;
                ((Button)picker.Controls.Find("btn_Ok", true).Single()).PerformClick();
            };
            timer.Start();
            // It opens once the server has named the client's users (none: the client is unknown).
            UserListForm.ShowForm(owner, manager, ClientGuid, () => confirmed = true);
            // The server tries SQL Server for the accounts until its connection attempt fails.
            for (int i = 0; i < 6 && !confirmed; i++)
                ui.Until(() => confirmed);

            // The accounts are in SQL Server, which does not run here: the server's answer is its failure.
            Assert.Equal(TzCommandError.InternalException, read);
            Assert.Equal(0, shown);
            Assert.True(confirmed);
        }
    }

    // The real server keeps the accounts in SQL Server, which does not run here, so it lists none:
    // the loopback server stands in with the server's tables to show the list, its seats and the
    // assignment.
    [Fact]
    public void UserListShowsTheServersUsersCountsTheSeatsAndAssignsTheTickedUsersToTheClient()
    {
        var written = new List<TzQuery>();
        using (var server = new ClientManagerTests.LoopbackServer(q => Serve(q, written)))
        using (var manager = new TzBaseClientManager(true, false))
        using (var form = new UserListForm())
        using (var ui = new UiThread())
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            form.Show();
            ui.WaitFor(form.UserListControl.FillUsers(manager, ClientGuid, new[] { "ANNA" }));

            var grid = (TzGrid)form.Controls.Find("dg_Users", true).Single();
            TzRow[] rows = grid.Rows.Cast<TzRow>().ToArray();
            Assert.Equal(new[] { "anna", "ben", "carl", "dora" }, rows.Select(r => r["login"].StringValue));
            Assert.Equal("Administrator", rows[0]["groupName"].StringValue);
            Assert.Equal("Acme AG", rows[3]["companyName"].StringValue);
            // The users already assigned are ticked, whatever the case of their login.
            Assert.Equal(new[] { true, false, false, false }, rows.Select(r => r["colChecked"].BoolValue));

            // Only active users of no company licence take seats; an API user that is no Obbenix user takes an API seat.
            var status = (StatusStrip)form.Controls.Find("statusStrip", true).Single();
            string info = status.Items["tslInfo"].Text;
            Assert.Contains("(1/5 - ", info);
            Assert.Contains("(1/2 - ", info);
            Assert.Contains("(1/1 - ", info);

            // Ticking all and saving sends every user with the client.
            grid.SelectAllCheckBox.Checked = true;
            Assert.Equal(TzCommandError.None, form.UserListControl.SetUsers());
            DataTable sent = written.Single().DS.Tables[0];
            Assert.Equal(new[] { "anna", "ben", "carl", "dora" }, sent.Rows.Cast<DataRow>().Select(r => (string)r["userLogin"]).OrderBy(l => l));
            Assert.All(sent.Rows.Cast<DataRow>(), r => Assert.True((bool)r["createNewIfNotExist"]));
            Assert.All(sent.Rows.Cast<DataRow>(), r => Assert.Equal(ClientGuid, (Guid)r["clientGUID"]));
        }
    }
}
