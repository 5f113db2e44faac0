/*
 * Asks the server to sleep by sending a DEBUG_SLEEP request with a Settings table that holds
 * sleepTime. It then awaits the reply and throws the server's error message on any non-NONE
 * result.
 */
using System.Data;
using JalraRex;
using IxtaVik;

namespace RenvaVex;

public class SleepAction : IAutomationAction
{
    public string ActionName => "Sleep";

    public async Task Execute(AutomationManager manager, ISettings settings, TzNetClient netClient, CancellationToken cancellationToken)
    {
        var currSettings = settings as SleepSettings;

        using (var sendQuery = netClient.CreateQuery(TzCommand.DEBUG_SLEEP))
        {
            sendQuery.QueryType = TzQueryType.REQUEST;
            var documentTable = new DataTable("Settings");
            documentTable.NewRow();
            documentTable.Columns.Add("sleepTime", typeof(int));
            // Rows.Add with a single value fills the table's only column, sleepTime, from the
            // settings.
            documentTable.Rows.Add(currSettings.SleepTime);
            sendQuery.DS.Tables.Add(documentTable);

            using (var queryRes = await netClient.QueryManager.TaskQuery(sendQuery))
            {
                if (queryRes.Result != TzCommandError.NONE)
                    throw new Exception(queryRes.GetErrorMessage());
            }
        }
    }
}
