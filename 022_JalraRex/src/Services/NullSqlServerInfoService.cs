using System.Collections.Generic;
using System.Linq;
using ObbenixLib;

namespace JalraRex.Services
{
    /// <summary>
    /// Finds no SQL Server instances; ServerServiceLocator.InitNullServices hands it on when no real
    /// SQL service is wanted.
    /// </summary>
    public class NullSqlServerInfoService : ISqlServerInfoService
    {
        public IEnumerable<string> GetAvailableInstances(bool fastSearch)
            => Enumerable.Empty<string>();
    }
}
