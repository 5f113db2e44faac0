/*
 * Keeps one shared server connection in a static field and sends command queries through it. The
 * static constructor runs Init on first use of the class; Init needs the TzServer to be running
 * and waits for its startup task before creating the client, and if it throws, the class fails to
 * initialize. ProcessQueryAsync rebuilds the client when it is no longer alive, sends a DataSet
 * with a command, and turns any result other than NOERROR into an exception after broadcasting the
 * error text. The lookup methods resolve a client's database through the connection's SQL helper.
 */
using System;
using System.Data;
using System.Text;
using System.Threading.Tasks;

using IxtaVik;


namespace JalraRex
{
    public static class ServiceNetClient
    {
        public static IxtaVik.INetClient netClient;

        static ServiceNetClient()
        {
            Init();
        }

        private static void Init()
        {
            // Disposes the previous client before replacing it, so a rebuild from
            // ProcessQueryAsync releases the dead connection.
            if(netClient != null)
                netClient.Dispose();

            if(!TzServer.Instance.IsRunning)
                throw new IxtaVik.ObbenixHaltException("Server not started");

            // Blocks the calling thread until server startup has finished.
            TzServer.Instance.StartingTask.Wait();
            netClient = TzServer.Instance.CreateNetClient(null, null);
            netClient.AllowKick = false;
        }

        public static string GetClientDb(System.Guid clientId)
        {
            // If netClient is not a TzNetClient, the null-conditional chain yields null and the
            // same "Can't find client DB" halt is thrown; the two lookups below behave the same
            // way.
            TzNetClient netClient2 = netClient as TzNetClient;
            ObbenixDB tdb = netClient2?.sqlHelper.FindDB(clientId);

            if(tdb == null)
                throw new IxtaVik.ObbenixHaltException("Can't find client DB");

            return ObbenixSqlConnection.GenerateConnectionString(tdb, null, netClient.Server.Settings);

        }

        public static string GetClientDbAlias(System.Guid clientId)
        {
            TzNetClient netClient2 = netClient as TzNetClient;
            ObbenixDB tdb = netClient2?.sqlHelper.FindDB(clientId);

            if(tdb == null)
                throw new IxtaVik.ObbenixHaltException("Can't find client DB");

            return tdb.Alias;           
        }

        public static string GetClientDbID(System.Guid clientId)
        {
            TzNetClient netClient2 = netClient as TzNetClient;
            ObbenixDB tdb = netClient2?.sqlHelper.FindDB(clientId);

            if(tdb == null)
                throw new IxtaVik.ObbenixHaltException("Can't find client DB");

            return tdb.ID;
        }

        static async public Task<DataSet> ProcessQueryAsync(TzCommand cmd, DataSet ds)
        {
            if(!netClient.IsAlive)
            {
                TzServer.LogMessage(null, "ServiceNetClient: netClient problem. ID=" + netClient.IDString);
                // Only a dead client is replaced; a live one is reused for every query.
                Init();
            }

            using TzQuery sendQuery = new TzQuery(cmd);
            sendQuery.DS = ds;
            using TzQuery res = await netClient.TaskQuery(sendQuery);

            DataSet returnDS = res.DS;
            // Cleared so the returned DataSet is no longer held by res when res is disposed at
            // method end.
            res.DS = null; //Detach DS from TzQuery

            if(res.Result != TzCommandError.NOERROR)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"cmd: {TzLocalization.GetEnumText(cmd)} error: {TzLocalization.GetEnumText(res.Result)}");

                // get more detailed message from ErrorProtocol
                if(returnDS != null && returnDS.Tables.Contains("ErrorProtocol"))
                {
                    // Each error item's message and item info become an extra line of the error
                    // text.
                    TzErrorProtocol _tzErrPr = new TzErrorProtocol(TzTable.ERRORPROTOCOL);
                    _tzErrPr.RefreshFromTable(returnDS.Tables["ErrorProtocol"]);
                    foreach(TzErrorItem tzErrMsg in _tzErrPr)
                    {
                        sb.AppendLine($"{tzErrMsg.ErrorMessage} {tzErrMsg.ItemInfo}");
                    }
                }

                string msg = sb.ToString();

                // The error text reaches all connected clients before the exception carrying the
                // same text is thrown.
                TzServer.Instance.SendMessageAll(msg);

                throw new Exception($"Error: {sb}");

            }

            // Reached only after a successful result.
            if(res.IsDisposed)
                throw new Exception("ReadQuery is disposed");

            return returnDS;
        }

    }
}
