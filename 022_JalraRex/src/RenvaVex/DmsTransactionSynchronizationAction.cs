/*
 * Reads the current client's DMS path and, if that lookup returns NONE, syncs payables,
 * receivables and transactions as selected in the settings. Otherwise it returns the lookup error
 * unchanged.
 */
using JalraRex;
using IxtaVik;

namespace RenvaVex;

public class DmsTransactionSynchronizationAction : RemoteAutomationAction
{
    public override string ActionName => "DmsTransactionSynchronization";
    protected override bool InitSQL => true;

    public override TzCommandError OnExecute(TzNetClient TZ_CI, IActionSettings settings)
    {
        var currSettings = settings as DmsTransactionSynchronizationSettings;
        var error = OnTransactionFileManager.GetClientSettings(TZ_CI, TZ_CI.ClientID, out var dmsPath, out _);
        if (error != TzCommandError.NONE)
            return error;

        return OnTransactionFileManager.SyncDocuments(TZ_CI, TZ_CI.ClientName, dmsPath, currSettings.SyncPayables, currSettings.SyncReceivables, currSettings.SyncTransaction, false);
    }
}
