using System;
using System.Data.Common;
using IxtaVik;
using Obbenix.Core.Application;
using Obbenix.Core.Infrastructure;

namespace JalraRex.Core
{
    /// <summary>The session a service scope was opened for (set by TzNetClient.GetServiceScope).</summary>
    public interface INetClientProvider
    {
        TzNetClient TZ_CI { get; set; }

        /// <summary>A copy of the session with its own queries (for work beside the running command).</summary>
        TzNetClient GetClone();
    }

    /// <summary>
    /// Hands the Obbenix.Core services the scope's session: its open SQL connection and transaction,
    /// and its client, fiscal year and report language.
    /// </summary>
    public class ObbenixContextAccessor(INetClientProvider netClientProvider) : IDbContextAccessor, IClientContextAccessor
    {
        TzNetClient Session => netClientProvider.TZ_CI;

        IObbenixSqlConnection SqlConnection => ((IDBInfo)Session).ObbenixSQLConnection;

        public DbConnection Connection => SqlConnection?.SqlConnection;

        public DbTransaction? Transaction => SqlConnection?.SqlTransaction;

        public int ClientId => Session.ClientID;

        public Guid ClientGuid => Session.ClientGUID;

        public int FiscalYearId => Session.FiscalYearID;

        public int ReportLanguageId => Session.RepLanguageID;
    }
}
