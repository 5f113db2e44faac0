/*
 * Runs a reindex-and-shrink pass on one database, announcing the start and end to system clients
 * as debug info and logging the result.
 */
using System;
using System.Data.SqlClient;
using Obbenix.Fa.Reporting.Contracts;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient : IxtaVik.INetClient, IDisposable, IxtaVik.IQueryManager, IxtaVik.IDBInfo, IxtaVik.IObbenixInstanceQueryManager, IxtaVik.IDBQueryManager, IxtaVik.IDBInfoProvider, IxtaVik.IErrorManager
    {
        private void AutoShrinkDB(ObbenixDB db)
        {
            Server.SendToSysClients($"AutoShrink database '{db.ID}' ...", TzCommandError.Debuginfo);
            TzServer.LogMessage(null, "AutoShrink DB " + db.ID + " ...", Obbenix.Core.Messages.LogMessageType.Information, 0);
            TzCommandError res = SqlQueries.SQLServerQueries.ReindexShrinkDB(this, db, true, true, false);
            // NoError is logged as "OK"; any other code is logged as its localized enum text.
            TzServer.LogMessage(null, "AutoShrink DB " + db.ID + " Result: " + ((res == TzCommandError.NoError) ? "OK" : TzLocalization.GetEnumText(res, false)), Obbenix.Core.Messages.LogMessageType.Information, 0);
            // This is sent whatever res holds, so clients see "completed" after a failed run too.
            Server.SendToSysClients($"AutoShrink database '{db.ID}' completed", TzCommandError.Debuginfo);
        }
    }
}
