using System.Collections.Generic;

namespace ObbenixLib
{
    /// <summary>
    /// Finds the SQL Server instances that the server can offer for its databases. The host hands
    /// an implementation in (034 WithSqlServerInfoService, 050 LegacyServerStartup) and 022's
    /// ServerServiceLocator passes it on to 020's TzSQLManager.
    /// </summary>
    public interface ISqlServerInfoService
    {
        /// <summary>The instance names ("SERVER\INSTANCE"); fastSearch asks only what answers quickly.</summary>
        IEnumerable<string> GetAvailableInstances(bool fastSearch);
    }
}
