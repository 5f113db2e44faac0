/*
 * Checks for a newer version through an update service and can report the outcome to system
 * clients. When auto-update is enabled, it also installs the update and asks the clients to
 * reload. A null version from CheckUpdates means there is no update, and the out message is
 * forwarded only when messages are enabled.
 */
using JalraRex;
using JalraRex.Services;
using IxtaVik;

namespace RenvaVex;

public class CheckForUpdatesAction : IAutomationAction
{
    public string ActionName => "Check for updates";

    public Task Execute(AutomationManager manager, ISettings settings, JalraRex.TzNetClient TZ_CI, CancellationToken cancellationToken)
    {
        var currSettings = settings as CheckForUpdatesSettings;

        using (var umws = JalraRex.ServerServiceLocator.CreateUpdateService(true))
        {
            var version = umws.CheckUpdates(out var m);
            if (version == null)
            {
                if (currSettings.ShowMessages)
                    TZ_CI.Server.SendToSysClients($"Check for updates: " + m, TzCommandError.None);
            }
            else
            {
                if (currSettings.ShowMessages)
                {
                    TZ_CI.Server.SendToSysClients($"There is a new version available on the server: {version}", TzCommandError.None);
                }

                // After a successful Update, a CMDRELOADALL request with an empty payload is
                // broadcast. Its Result is CONFIRM when the user should be asked first, and NONE
                // otherwise.
                if (currSettings.AutoUpdate)
                {
                    if (umws.Update(false, out m))
                    {
                        using (var query = new TzQuery(TzCommand.CMDRELOADALL))
                        {
                            query.QueryType = TzQueryType.REQUEST;
                            query.Empty = true;
                            query.Result = currSettings.AskUser ? TzCommandError.CONFIRM : TzCommandError.NONE;
                            TZ_CI.Server.SendToSysClients(query);
                        }
                    }
                    else
                    {
                        // A failed update is shown to clients as an error only when messages are
                        // enabled, but it is always rethrown.
                        if (currSettings.ShowMessages)
                            TZ_CI.Server.SendToSysClients(m, TzCommandError.ERROR);

                        throw new Exception(m);
                    }
                }
            }
        }

        return Task.CompletedTask;
    }
}
