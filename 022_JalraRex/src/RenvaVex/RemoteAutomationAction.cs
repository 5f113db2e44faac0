/*
 * Base for actions run on the remote side. Execute serializes the settings into a one-row
 * "Settings" table and sends it as AutomationTaskExecute through the client's query manager, then
 * throws on an error result.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using JalraRex;
using IxtaVik;

namespace RenvaVex
{
    public abstract class RemoteAutomationAction : IRemoteAutomationAction
    {
        public abstract string ActionName { get; }
        public async Task Execute(AutomationManager manager, ISettings settings, TzNetClient TZ_CI, CancellationToken cancellationToken)
        {
            using (TzQuery sendQuery = TZ_CI.CreateQuery(TzCommand.AutomationTaskExecute))
            {
                DataTable dataTable = sendQuery.DS.Tables.Add("Settings");
                dataTable.Columns.Add("settings", typeof(string));
                dataTable.Rows.Add(Settings.Serialize<ISettings>(settings));
                using (var execQuery = await TZ_CI.QueryManager.TaskQuery(sendQuery))
                {
                    if (execQuery.Result != TzCommandError.None)
                    {
                        string errorMessage = execQuery.GetErrorMessage();
                        // ExecuteAsync in AutomationManager catches this exception and records its
                        // message, prefixed with "Error: ", as the task's LastError.
                        throw new Exception("Error: " + errorMessage);
                    }
                }
            }
        }

        public abstract TzCommandError OnExecute(TzNetClient TZ_CI, IActionSettings settings);

        protected virtual bool InitSQL => false;
    }
}
