/*
 * Sends a bank table to the server for the current client. The table is fetched once and reused on
 * later runs until Reset disposes it.
 */
using System.Data;
using IxtaVik;

namespace RenvaVex;

public class SyncBankAction : IResetableAutomationAction
{
    private DataTable _tableBanks = null;

    public string ActionName => "Sync banks";

    public async Task Execute(AutomationManager manager, ISettings settings, JalraRex.TzNetClient TZ_CI, CancellationToken cancellationToken)
    {
        // An empty fetched table ends this run without sending, but it stays cached. Later runs
        // therefore send the empty table until Reset is called.
        if (_tableBanks == null)
        {
            _tableBanks = await BankTableRetreiver.GetBankTable(cancellationToken);
            if (_tableBanks.Rows.Count == 0)
                return;
        }

        using (var sendQuery = TZ_CI.CreateQuery(TzCommand.SENDBANK))
        {
            // Tworzymy dane do wysłania
            var dt = sendQuery.DS.Tables.Add("Client");
            dt.Columns.Add("GUID", typeof(Guid));
            dt.Rows.Add(TZ_CI.ClientGUID);

            // A copy is added because a DataTable can belong to only one DataSet, and the cached
            // table must stay free for the next run.
            sendQuery.DS.Tables.Add(_tableBanks.Copy());

            using (var queryRes = await TZ_CI.QueryManager.TaskQuery(sendQuery))
            {
                if (queryRes.Result != TzCommandError.NONE)
                {
                    var errMess = queryRes.GetErrorMessage();
                    throw new Exception("Error: " + errMess);
                }
            }
        }
    }

    public void Reset()
    {
        _tableBanks?.Dispose();
        _tableBanks = null;
    }
}
