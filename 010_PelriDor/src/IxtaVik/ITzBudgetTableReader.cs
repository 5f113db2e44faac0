using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik
{
    /// <summary>Reads the tables of a budget file (one per sheet) for the budget import.</summary>
    public interface ITzBudgetTableReader
    {
        Task<List<DataTable>> LoadTablesAsync(string path, CancellationToken cancellationToken);
    }
}
