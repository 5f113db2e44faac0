using System.Globalization;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;

/// <summary>
/// Builds the balance cockpit's chart-of-accounts rows for one fiscal year: the ledger of all
/// accounts, one cell per account and column, the tree items over them, and per selected tree item
/// its signed amount in each column. A column whose formula can't be evaluated for an account is
/// reported in Errors instead of failing the whole query.
/// </summary>
public class GetCoaCockpitQueryHandler(
    IExecutionContextAccessor executionContextAccessor,
    ICoaService coaService,
    IAccountService accountService,
    ITenantService tenantService,
    IBudgetService budgetService,
    ICockpitDataService cockpitDataService,
    ICockpitCellService cockpitCellService,
    ICoaBuilderService coaBuilderService)
    : IRequestHandler<GetCoaCockpitQuery, CoaResponse>
{
    public async Task<CoaResponse> Handle(GetCoaCockpitQuery request, CancellationToken cancellationToken)
    {
        var tenantId = executionContextAccessor.TenantId;
        var cockpit = request.Cockpit;

        // A null or empty area filter means every account area of the tenant's charts of accounts.
        IReadOnlyList<int> areaIds = request.accountAreasIds is { Count: > 0 }
            ? [.. request.accountAreasIds]
            : [.. (await coaService.GetCoas(tenantId, cancellationToken)).AccountAreas.Select(x => x.Id)];
        // The cockpit must have a chart of accounts, since Nullable.Value throws
        // InvalidOperationException when it is null.
        var accountAreas = await coaService.GetCoaTrees(tenantId, cockpit.ChartOfAccountId!.Value, areaIds, cancellationToken);
        var accounts = (await accountService.GetAll(tenantId, cancellationToken)).Accounts;
        var tenant = await tenantService.GetTenantInfo(tenantId, cancellationToken);

        var ledger = await cockpitDataService.CreateAccountLedgerAsync(accounts, null, cockpit.CustomColumns,
            request.CurrentFiscalYear, tenantId, budgetService, cancellationToken);
        var cells = cockpitCellService.CreateAccountCells(cockpit, accounts, ledger, tenant, request.CurrentFiscalYear);
        var coaItems = coaBuilderService.BuildCoaItems(accountAreas, accounts, cells);

        // Columns are ordered by DisplayOrder. The same list is returned, so the values in each
        // row line up with the columns in this order.
        var columnIds = cockpit.CustomColumns.OrderBy(x => x.DisplayOrder).Select(x => x.ColumnId.ToString()).ToList();
        var errors = new List<ColumnError>();
        var rows = new List<CoaResponseItem>();

        // Depth-first walk, where each row comes before its children. groupId is the parent item's
        // Id, 0 at the roots, and level starts at 0.
        void AddRows(IEnumerable<CoaTreeItem> items, int groupId, int level)
        {
            // An inactive item is skipped together with its whole subtree.
            foreach (var item in items.Where(x => !x.IsInactive))
            {
                // An empty AccountsIds list means no filter. An item that is filtered out still
                // has its children visited.
                if (cockpit.AccountsIds.Count == 0 || cockpit.AccountsIds.Contains(item.Id))
                {
                    var values = new Dictionary<string, string>();
                    foreach (var columnId in columnIds)
                    {
                        // An item with no coa item still gets a row, with an empty string in every
                        // column.
                        values[columnId] = coaItems.TryGetValue(item.Id, out var coaItem)
                            ? SignedAmount(coaItem, item, columnId, errors)
                            : string.Empty;
                    }

                    rows.Add(new CoaResponseItem(item.Id, item.Code, item.Name, item.Type == CoaTreeItemType.Group, groupId, level, values));
                }

                AddRows(item.Children, item.Id, level + 1);
            }
        }

        foreach (var area in accountAreas)
        {
            AddRows(area.CoaTreeItems, 0, 0);
        }

        // Column ids are deduplicated, so a column failing for many accounts is listed once.
        return new CoaResponse(rows, columnIds, errors, errors.Select(x => x.ColumnId).Distinct().ToList());
    }

    /// <summary>
    /// The invariant culture always gives '.' as the decimal point, e.g. "1234.5". Only
    /// CockpitColumnException is caught, so any other exception fails the whole query.
    /// </summary>
    private static string SignedAmount(CoaItemBase coaItem, CoaTreeItem item, string columnId, List<ColumnError> errors)
    {
        try
        {
            return coaItem.GetSignedAmount(ColumnId.Of(columnId)).Value.ToString(CultureInfo.InvariantCulture);
        }
        catch (CockpitColumnException ex)
        {
            // The error names item.AccountId, not the tree item's Id.
            errors.Add(new ColumnError { AccountId = item.AccountId, AccountName = item.Name, ColumnId = columnId, Message = ex.Message });
            return string.Empty;
        }
    }
}
