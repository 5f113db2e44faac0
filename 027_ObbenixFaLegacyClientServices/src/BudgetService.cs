/*
 * Reads budgets from the legacy back end, either all of them or only those for one fiscal year.
 * Both paths send a TzQuery through the shared manager and throw ApplicationException with the
 * server's message on a failed status. Both map each row of the reply's "Budget" table to a Budget
 * in the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Legacy.Client.Services;

public class BudgetService : Obbenix.Fa.Client.Framework.Framework.LegacyServices.IBudgetService
{
    private readonly ObbenixManager _manager;

    internal BudgetService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<Budget>> GetAll(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_FA_READ_BUDGET_QUERY);
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);

        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        return q.DS.Tables["Budget"].AsEnumerable().Select(dr => new Budget((int)dr["budgetID"], (string)dr["name"], (string)dr["comment"], (bool)dr["isDefault"])).ToList();
    }

    public async Task<IReadOnlyList<Budget>> GetByFiscalYearId(int fiscalYearId, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_FA_READ_BUDGET_BY_FISCALYEAR_FILTERED_QUERY);
        // The fiscal year id goes with the request as a one-row, one-column "Budget" table in the
        // query's DataSet.
        var parameter = sendQuery.DS.Tables.Add("Budget");
        parameter.Columns.Add("fiscalYearFID", typeof(int));
        var nr = parameter.NewRow();
        nr["fiscalYearFID"] = fiscalYearId;
        parameter.Rows.Add(nr);

        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);

        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        // The reply uses the same table name as the request parameter. A DBNull comment, or any
        // column of another type, makes the direct casts throw.
        return q.DS.Tables["Budget"].AsEnumerable().Select(dr => new Budget((int)dr["budgetID"], (string)dr["name"], (string)dr["comment"], (bool)dr["isDefault"])).ToList();
    }
}
