/*
 * Fetches all depreciations with one LoadDepreciationTree query and turns each row of the
 * "Depreciation" table into a Depreciation of id, name and rate.
 */
using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class DepreciationService : IDepreciationService
{
    private readonly ObbenixManager _manager;

    internal DepreciationService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<Depreciation>> GetAll(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.LoadDepreciationTree);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // Columns are cast directly, so a DBNull in any of them throws InvalidCastException;
        // ToList runs the query before the response is disposed.
        return
            response.DS.Tables["Depreciation"].AsEnumerable()
                .Select(dr => new Depreciation((int)dr["depreciationID"],
                                               (string)dr["name"],
                                               (decimal)dr["rate"]))
                .ToList();
    }
}
