using System.Data;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using IxtaVik;
using PelriDor;
using PelvaTor;
using TelbeNix.UserManagement;

/// <summary>
/// The user group screens of 010 (under Xvfb on Linux): the groups tab of the user management and
/// the group rights editor, fed by a loopback server through the client manager.
/// </summary>
/// <remarks>
/// The real server keeps the groups and their rights in SQL Server, which does not run here: it
/// lists no group, so the loopback server stands in (the user picker's test talks to the real one).
/// </remarks>
public class UserGroupRightsTests
{
    /// <summary>
    /// Adds both groups with the same rights string to the answer's data set.
    /// </summary>
    private static DataTable Groups(DataSet ds, string sar)
    {
        DataTable groups = ds.Tables.Add("UserGroup");
        groups.Columns.Add("userGroupID", typeof(int));
        groups.Columns.Add("name", typeof(string));
        groups.Columns.Add("description", typeof(string));
        groups.Columns.Add("sar", typeof(string));
        groups.Rows.Add(1, "Administrator", "All rights", sar);
        groups.Rows.Add(2, "Accountants", "Bookkeeping", sar);
        return groups;
    }

    /// <summary>
    /// This pumps messages for at most 300 × 10 ms ≈ 3 s and stops early once done. It never fails
    /// on its own; the caller's assertions report a timeout.
    /// </summary>
    private static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    [Fact]
    public void GroupsTabListsTheServersGroupsAndDeletesTheTickedOnes()
    {
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            // Only the group list carries data; every other command gets an empty answer with no
            // error.
            if (q.Cmd == TzCommand.GetUserGroups)
                Groups(answer.DS, "");
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var form = new UserManagementForm())
        {
            // On a refused login the manager's message becomes the failure text.
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            form.Show();
            var tabs = (TabControl)form.Controls.Find("tabControl", true).Single();
            // The groups tab is picked before the manager is set, so only the groups are loaded.
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Name == "pageGroups");
            // Setting the manager triggers the load, so the tab has to be chosen before this line.
            form.SetManager(manager);

            var grid = (TzGrid)form.Controls.Find("gridGroups", true).Single();
            TzRow[] rows = grid.Rows.Cast<TzRow>().ToArray();
            Assert.Equal(new[] { "Administrator", "Accountants" }, rows.Select(r => r["name"].StringValue));
            Assert.Equal(new[] { "All rights", "Bookkeeping" }, rows.Select(r => r["description"].StringValue));

            // Only Accountants is ticked, so only it may be deleted.
            rows[1]["colChecked"].Value = true;
            Control groupList = form.Controls.Find("userGroupsListControl", true).Single();
            var strip = (ToolStrip)groupList.Controls.Find("tzToolStrip1", true).Single();
            strip.Items["tsb_Delete"].PerformClick();
            TzQuery delete;
            // The server records a query before it answers it, on its own thread, so the delete is
            // already listed once the click returns. The lock is the one the server adds under.
            lock (server.Received)
                delete = server.Received.Single(q => q.Cmd == TzCommand.DeleteUserGroup);
            // Each delete query carries the one group it deletes.
            Assert.Equal("Accountants", delete.DS.Tables[0].Rows.Cast<DataRow>().Single()["name"]);
        }
    }

    [Fact]
    public void DeletingSeveralSelectedGroupsWithTheDeleteKeyDeletesEachOnTheServer()
    {
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.GetUserGroups)
                Groups(answer.DS, "");
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var form = new Form())
        using (var groupList = new UserGroupsListControl { Dock = DockStyle.Fill })
        using (var timer = new Timer { Interval = 50 })
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            form.Controls.Add(groupList);
            form.Show();
            groupList.RefreshData(manager);
            var grid = (TzGrid)groupList.Controls.Find("gridGroups", true).Single();

            // The grid's confirmation is modal: it is answered with OK from within its loop.
            timer.Tick += (sender, e) =>
            {
                // The confirmation box is found by its type name alone.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Stop();
                // Setting DialogResult on a modal form closes it and ends its loop.
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
            // Ctrl+A selects both groups, Delete deletes them.
            var keys = typeof(TzGrid).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            keys.Invoke(grid, new object[] { new Message(), Keys.Control | Keys.A });
            keys.Invoke(grid, new object[] { new Message(), Keys.Delete });

            string[] deleted;
            lock (server.Received)
                deleted = server.Received.Where(q => q.Cmd == TzCommand.DeleteUserGroup).Select(q => (string)q.DS.Tables[0].Rows[0]["name"]).ToArray();
            // The server gets one delete query per group, in grid order, and the grid is left
            // empty.
            Assert.Equal(new[] { "Administrator", "Accountants" }, deleted);
            Assert.Empty(grid.Rows);
        }
    }

    [Fact]
    public void CreatingAGroupSendsItWithTheGroupItTakesItsRightsFrom()
    {
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.GetUserGroups)
                Groups(answer.DS, "");
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var form = new Form())
        using (var groupList = new UserGroupsListControl { Dock = DockStyle.Fill })
        using (var timer = new Timer { Interval = 50 })
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            form.Controls.Add(groupList);
            form.Show();
            groupList.RefreshData(manager);

            // The new-group dialog is modal: it is filled and confirmed from within its loop.
            timer.Tick += (sender, e) =>
            {
                TzUserGroupForm dialog = Application.OpenForms.OfType<TzUserGroupForm>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                // The padded name is sent trimmed, as the assertion below shows.
                dialog.Controls.Find("tb_Name", true).Single().Text = " Auditors ";
                dialog.Controls.Find("tb_Description", true).Single().Text = "Read only";
                ((ComboBox)dialog.Controls.Find("cb_Template", true).Single()).SelectedItem = "Accountants";
                ((Button)dialog.Controls.Find("btn_Ok", true).Single()).PerformClick();
            };
            timer.Start();
            ((ToolStrip)groupList.Controls.Find("tzToolStrip1", true).Single()).Items["tsbCreate"].PerformClick();

            TzQuery save;
            lock (server.Received)
                save = server.Received.Single(q => q.Cmd == TzCommand.SaveUserGroup);
            DataRow group = save.DS.Tables["UserGroup"].Rows.Cast<DataRow>().Single();
            // -1 marks a group that has no ID yet.
            Assert.Equal(-1, group["userGroupID"]);
            Assert.Equal("Auditors", group["name"]);
            Assert.Equal("Read only", group["description"]);
            // The group the new one copies its rights from travels with it by name.
            Assert.Equal("Accountants", group["templateGroupName"]);
        }
    }

    [Fact]
    public void RightsEditorShowsTheGroupsRightsAndWritesTheTickedOnesBack()
    {
        string written = null;
        using (var server = new ClientManagerTests.LoopbackServer(q =>
        {
            var answer = new TzQuery { Result = TzCommandError.NoError };
            if (q.Cmd == TzCommand.ReadSar)
                Groups(answer.DS, new SaR().SarToString()).Rows.RemoveAt(0);
            else if (q.Cmd == TzCommand.WriteSar)
                written = (string)q.DS.Tables[0].Rows[0]["sar"];
            return answer;
        }))
        using (var manager = new TzBaseClientManager(true, false))
        using (var owner = new Form())
        using (var form = new TzFormRights(manager, "Accountants"))
        {
            Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
            owner.Show();
            form.Show(owner);
            var tree = (TreeView)form.Controls.Find("tv_Rights", true).Single();
            // The tree fills only after the form is shown, so messages are pumped until it has
            // nodes.
            Pump(() => tree.Nodes.Count > 0);

            // The user rights, the client rights and the licensed modules.
            Assert.Equal(new[] { "User rights", "Client rights", "Modules" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // A group node's Tag holds its TzSarGroup.
            TreeNode file = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => ((TzSarGroup)n.Tag).GroupArea == TzGroupAccessArea.FILE);
            tree.SelectedNode = file;
            var select = (CheckBox)form.Controls.Find("chb_Select", true).Single();
            // The rights of a new SaR grant nothing in the FILE group.
            Assert.Equal(CheckState.Unchecked, select.CheckState);

            // The modules: without a licence none of the licensed modules is available.
            tree.SelectedNode = tree.Nodes[2].Nodes.Cast<TreeNode>().Single(n => (TzAccessModule)n.Tag == TzAccessModule.BUDGETING);
            // A module node's Tag holds its TzAccessModule.
            Assert.Equal(CheckState.Unchecked, ((CheckBox)form.Controls.Find("chb_AvailableLicense", true).Single()).CheckState);
            tree.SelectedNode = file;

            // Ticking Select on the group grants it to each right there; a simple right (allowed or
            // not) takes only all four methods, so it stays refused.
            select.Checked = true;
            ((Button)form.Controls.Find("btn_Finish", true).Single()).PerformClick();
            var sar = new SaR(written);
            Assert.Equal(TzAccessMethod.SELECT, sar[TzAccessArea.IMPORT].access);
            Assert.Equal(TzAccessMethod.NONE, sar[TzAccessArea.EXPORT].access);
            Assert.Equal(TzAccessMethod.NONE, sar[TzAccessArea.DB_BACKUP].access);
        }
    }
}
