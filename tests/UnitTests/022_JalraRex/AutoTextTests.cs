using IxtaVik;
using UnitTests.ModulesServer;

namespace UnitTests.JalraRex;

/// <summary>The auto texts of a client, as the host's legacy server keeps them for its users, and other commands a user's rights refuse.</summary>
[Collection(ModulesHost.Collection)]
public class AutoTextTests(ModulesHost host)
{
    [Fact]
    public async Task A_user_without_the_right_to_change_the_system_setup_cannot_delete_auto_texts()
    {
        // A user session of the host's legacy server with no user's rights (see FieldTypesTests).
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        session.IsSysLogin = false;

        // The auto texts to delete, by their key, as the client sends them.
        using var query = new TzQuery(TzCommand.DeleteAutoText);
        var texts = query.DS.Tables.Add("AutoText");
        texts.Columns.Add("autoTextID", typeof(int));
        texts.Rows.Add(7);

        // Refused like Save and CopyTo, before the remover reaches the database.
        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.tzNotAuthorized, answer.Result);
    }

    [Fact]
    public async Task A_user_without_automation_rights_can_neither_execute_nor_abort_a_system_task()
    {
        // A system (maintenance) task in the server's task list, and a user session with no rights.
        var task = new RenvaVex.AutomationTask(new RenvaVex.SleepSettings()) { ID = Guid.NewGuid(), Name = "Sleep" };
        var tasks = global::JalraRex.TzServer.Instance!.AutomationManager.Tasks;
        tasks.Add(task);
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        session.IsSysLogin = false;
        try
        {
            // Refused like reading, saving and deleting the system tasks, which only the system login may.
            foreach (var command in new[] { TzCommand.ExecuteTask, TzCommand.AbortTask })
            {
                using var query = new TzQuery(command);
                query.DS.Tables.Add("Tasks").Columns.Add("task");
                query.DS.Tables["Tasks"]!.Rows.Add(task.Serialize());
                using TzQuery answer = await ((INetClient)session).TaskQuery(query);
                Assert.Equal(TzCommandError.tzNotAuthorized, answer.Result);
            }
        }
        finally { tasks.Remove(task); }
    }

    [Fact]
    public async Task A_user_who_may_only_read_sales_invoices_cannot_create_one_from_a_QR_bill()
    {
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        session.IsSysLogin = false;
        session.SAR[TzAccessArea.SALES_INVOICES].access = TzAccessMethod.READ;

        using var query = new TzQuery(TzCommand.CreateInvoiceFromQrBill);
        query.DS.Tables.Add("QrBill").Columns.Add("content", typeof(string));
        query.DS.Tables["QrBill"]!.Rows.Add("SPC");

        // Refused like saving an invoice, which needs the insert or the edit right.
        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.OperationDenied, answer.Result);
    }
}
