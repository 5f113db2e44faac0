/*
 * Extends the query manager with disposable, task-based SQL administration: listing instances and
 * databases, and checking, creating or deleting an ObbenixDB or testing a connection to it.
 */
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace IxtaVik
{
    [ComVisible(false)]
    public interface IDBQueryManager : IQueryManager, IDisposable

    {
        /// <summary>
        /// Listing calls take a CancellationToken; the database calls report their outcome through
        /// a CommandErrorMessage.
        /// </summary>
        Task<InstancesResult> GetSqlInstancesAsync(bool useCache, bool fastSearch, CancellationToken cancellationToken);
        Task <DatabasesResult> GetSqlDatabasesAsync(ObbenixDB db, bool obbenixOnly, CancellationToken cancellationToken);

        Task<CommandErrorMessage> CheckDBAsync(ObbenixDB db);
        Task<CommandErrorMessage> CreateDBAsync(ObbenixDB db);
        Task<CommandErrorMessage> DeleteDBAsync(ObbenixDB db);

        Task<CommandErrorMessage> CheckConnectionToDB(ObbenixDB db);
    }
}
