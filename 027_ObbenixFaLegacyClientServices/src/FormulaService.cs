/*
 * Loads formula tree entries and returns those of one tree type: financial ratio formulas are type
 * 0 and cash flow formulas are type 1. Both public methods call GetAllFormulasByType, which sends
 * a LoadFrmlaTree query with no parameters and filters the returned "FRTree" table on the client
 * side.
 */
using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class FormulaService : IFormulaService
{
    private readonly ObbenixManager _manager;

    internal FormulaService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public Task<IReadOnlyList<Formula>> GetFinancialRatioFormulas(CancellationToken cancellationToken = default)
    {
        return GetAllFormulasByType(0, cancellationToken);
    }

    public Task<IReadOnlyList<Formula>> GetCashFlowFormulas(CancellationToken cancellationToken = default)
    {
        return GetAllFormulasByType(1, cancellationToken);
    }

    /// <summary>
    /// The whole tree is fetched on every call and filtered here. For example, rows of treeType 0,
    /// 1 and 1 give two formulas for type 1, and a type that matches no row gives an empty list.
    /// </summary>
    private async Task<IReadOnlyList<Formula>> GetAllFormulasByType(int treeType, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.LoadFrmlaTree);

        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // Direct casts throw InvalidCastException on DBNull, including a null treeType in a row.
        return
            response.DS.Tables["FRTree"].AsEnumerable()
                .Where(dr => (int)dr["treeType"] == treeType)
                .Select(dr => new Formula(
                                          (int)dr["frTreeID"],
                                          (string)dr["name"],
                                          (string)dr["description"]))
                .ToList();
    }
}
