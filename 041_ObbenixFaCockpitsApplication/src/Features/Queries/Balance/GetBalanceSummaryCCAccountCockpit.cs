/*
 * Builds a cost-center cockpit table with one row per selected account and one column per selected
 * cost center, plus optional total, percentage and deviation columns. Handle loads the chart of
 * accounts, all accounts, the cost-center tree and the chart-of-accounts trees. It narrows
 * accounts by walking those trees and narrows cost centers by their groups, then gets per-account
 * cells from the ledger and cell services. CreateColumns and the row loop walk the selected cost
 * centers in the same order with the same keys, so each row's dictionary lines up with the column
 * list.
 */
using MediatR;

using Microsoft.Extensions.Localization;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;

public class GetBalanceSummaryCCAccountCockpit(
    IExecutionContextAccessor executionContextAccessor,
    ICoaService coaService,
    ICostCenterService costCenterService,
    IAccountService accountService,
    ICockpitCellService cockpitCellService,
    ICockpitDataService cockpitDataService)
    : IRequestHandler<GetCCCockpitQuery, CCAccountResponse>
{
    /// <summary>
    /// Separates the amount from the percentage inside each cost-center cell string built by
    /// GetCCCellValue.
    /// </summary>
    private const string _delimeter = $"-!&";

    /// <summary>
    /// These names serve both as column headers in CreateColumns and as keys in each row's
    /// dictionary, so both sides must use the same constants.
    /// </summary>
    private const string _totalCol = "Total";
    private const string _percentCol = "%";
    private const string _deviationCol = "Deviation";

    public async Task<CCAccountResponse> Handle(GetCCCockpitQuery request, CancellationToken cancellationToken)
    {
        var tenantId = executionContextAccessor.TenantId;

        var result = new List<CCAccountResponseItem>();

        var cockpit = request.Cockpit;

        // ---- Get all accounts
        var accountAreasIds = (await coaService.GetCoas(tenantId, cancellationToken))
            .AccountAreas.Select(x => x.Id);
        // These three loads start without being awaited, so they run concurrently. Only the
        // account-area ids are awaited first, because GetCoaTrees needs them.
        var getAllAccounts = accountService.GetAll(tenantId, cancellationToken);
        var getCostCenterTree = costCenterService.GetTree(tenantId, cancellationToken);
        // Reading CoaId!.Value throws InvalidOperationException when the cockpit has no
        // chart-of-accounts id.
        var getCoaTree = coaService.GetCoaTrees(tenantId, cockpit.CoaId!.Value,
            [.. accountAreasIds], cancellationToken);

        await Task.WhenAll(getAllAccounts, getCostCenterTree, getCoaTree);

        // Collects account ids from every tree node that is selected itself or sits under a
        // selected node.
        var accountIds = getCoaTree.Result.SelectMany(x =>
            GetSelectedAccounts(x.CoaTreeItems, cockpit.AccountIds));

        // Filtering the full account list keeps its order, not the tree order.
        var selectedAccounts = getAllAccounts.Result.Accounts
                                .Where(x => accountIds.Contains(x.Id));

        var costCenterTree = getCostCenterTree.Result.CostCenters;

        // With the group flag set this yields groups whose children are trimmed to the selection;
        // otherwise it yields a flat list of the selected inner cost centers.
        var selectedCostCenters = GetSelectedCostCenters(costCenterTree, cockpit.CostCenterIds, cockpit.ShowCostCentersTotalBalance);

        var columns = CreateColumns(cockpit, selectedCostCenters);

        var ledger = await cockpitDataService.CreateLedger(
            request.DateFrom, request.DateUntil, cockpit, selectedAccounts, cancellationToken);

        var cells = cockpitCellService.CreateAccountCCCells(
                cockpit, selectedAccounts, selectedCostCenters, ledger,
                new DateRange(Date.Of(request.DateFrom), Date.Of(request.DateUntil)));

        foreach (var account in selectedAccounts)
        {
            Dictionary<string, string> costCenterValues = [];
            // When no cells came back at all, only the optional columns get a "0" and no
            // cost-center keys are written for the row.
            if (cells.Any())
            {
                if (cockpit.ShowTotalBalancePerAccount)
                {
                    // The first cell of the account supplies the account total; the Deviation
                    // column below reuses the same value.
                    costCenterValues.Add(_totalCol, cells[account.Id][0].GetTotal().GetAmount()!.Value.ToString());
                }

                foreach (var costCenter in selectedCostCenters)
                {
                    // The key format "id-name" must match CreateColumns. Dictionary.Add throws if
                    // two cost centers produce the same key.
                    costCenterValues.Add($"{costCenter.Id}-{costCenter.Name}",
                        GetCCCellValue(ColumnId.Of(costCenter.Id), cells[account.Id]));

                    foreach (var innerCc in costCenter.CostCenters)
                    {
                        costCenterValues.Add($"{innerCc.Id}-{innerCc.Name}",
                            GetCCCellValue(ColumnId.Of(innerCc.Id), cells[account.Id]));
                    }
                }

                if (cockpit.ShowCostCentersBalanceAssignedPercentage)
                {
                    // The percentage column is written as "0" in both branches.
                    costCenterValues.Add(_percentCol, $"0");
                }

                if (cockpit.Deviation)
                {
                    costCenterValues.Add(_deviationCol, cells[account.Id][0].GetTotal().GetAmount()!.Value.ToString());
                }
            }
            else
            {
                if (cockpit.ShowTotalBalancePerAccount)
                {
                    costCenterValues.Add(_totalCol, $"0");
                }

                if (cockpit.ShowCostCentersBalanceAssignedPercentage)
                {
                    costCenterValues.Add(_percentCol, $"0");
                }

                if (cockpit.Deviation)
                {
                    costCenterValues.Add(_deviationCol, $"0");
                }
            }

            result.Add(new CCAccountResponseItem(account.Id, account.Code, account.Name, costCenterValues));
        }

        return new CCAccountResponse(result, columns);
    }

    /// <summary>
    /// Uses the first cell whose column matches. For example, amount 150 and percentage 25 give
    /// "150-!&amp;25". If no cell matches, the null-conditional chain yields null for both parts
    /// and the result is just the delimiter.
    /// </summary>
    private string GetCCCellValue(ColumnId costCenterColumnId, IList<ICockpitCell> costCenterCells)
    {
        return $"{costCenterCells.FirstOrDefault(x => x.ColumnId == costCenterColumnId)?.GetValue().GetAmount()!.Value}{_delimeter}" +
            $"{costCenterCells.FirstOrDefault(x => x.ColumnId == costCenterColumnId)?.GetPercentage()}";
    }

    /// <summary>
    /// The column order is Total, then each cost center followed by its inner cost centers, then %,
    /// then Deviation. The row loop in Handle adds keys in this same order.
    /// </summary>
    private List<string> CreateColumns(CostCenterCockpitDto cockpit, IEnumerable<CostCenter> costCenters)
    {
        List<string> columns = [];

        if (cockpit.ShowTotalBalancePerAccount)
        {
            columns.Add(_totalCol);
        }
        foreach (var costCenter in costCenters)
        {
            columns.Add($"{costCenter.Id}-{costCenter.Name}");

            foreach (var innerCc in costCenter.CostCenters)
            {
                columns.Add($"{innerCc.Id}-{innerCc.Name}");
            }
        }

        if (cockpit.ShowCostCentersBalanceAssignedPercentage)
        {
            columns.Add(_percentCol);
        }

        if (cockpit.Deviation)
        {
            columns.Add(_deviationCol);
        }

        return columns;
    }

    /// <summary>
    /// A null tree gives no accounts. The selected ids go into a HashSet so each node lookup is
    /// constant time, and each root is walked on its own.
    /// </summary>
    private IEnumerable<int> GetSelectedAccounts(IEnumerable<CoaTreeItem>? coaItems, IList<int> coaItemIds)
    {
        if (coaItems == null)
        {
            return [];
        }

        HashSet<int> coaItemsIdsSet = new(coaItemIds);
        List<CoaTreeItem> result = [];
        foreach (var coaItem in coaItems)
        {
            TraverseCoaItems(coaItem, coaItemsIdsSet, result, false);
        }

        return result.Select(x => x.AccountId);
    }

    /// <summary>
    /// In group mode the group of every selected inner cost center is returned, ordered by name,
    /// with unselected children removed from the tree objects themselves. For example, ids [5] with
    /// group 1 holding 5 and 6 returns group 1 holding only 5.
    /// </summary>
    private IEnumerable<CostCenter> GetSelectedCostCenters(IEnumerable<CostCenter>? costCenterTree, IList<int> costCenterIds, bool showGroups)
    {
        if (costCenterTree == null)
        {
            return [];
        }

        if (showGroups)
        {
            var groupIds = costCenterTree.SelectMany(x => x.CostCenters)
                        .Where(x => costCenterIds.Contains(x.Id))
                        .Select(x => x.GroupId)
                        .Distinct();

            var resultCc = costCenterTree.Where(x => groupIds.Contains(x.Id))
                                                 .OrderBy(x => x.Name);

            // remove inner ccs that aint in ids list
            foreach (var cc in resultCc)
            {
                // Iterates over a copy, because removing from cc.CostCenters while enumerating it
                // directly would throw.
                foreach (var innerCc in cc.CostCenters.ToList())
                {
                    if (!costCenterIds.Contains(innerCc.Id))
                    {
                        cc.CostCenters.Remove(innerCc);
                    }
                }
            }

            return resultCc;
        }

        // Without groups, only second-level cost centers are matched, so a group id in the list
        // selects nothing here.
        var result = costCenterTree.SelectMany(x => x.CostCenters)
                            .Where(x => costCenterIds.Contains(x.Id))
                            .OrderBy(x => x.Name);

        return result;
    }

    /// <summary>
    /// Walks the tree depth-first in pre-order. A node is taken when it or any ancestor is
    /// selected, so choosing a group pulls in every account beneath it. Nodes whose AccountId is -1
    /// are not added, but their children are still visited.
    /// </summary>
    private void TraverseCoaItems(
            CoaTreeItem coaItem,
            HashSet<int> coaItemIds,
            List<CoaTreeItem> resultCoaItems,
            bool parentSelected)
    {
        var unescapedCoaId = coaItem.Id;
        var isSelected = coaItemIds.Contains(unescapedCoaId);
        // The non-short-circuit | gives the same result as || for two bools.
        var mustTake = parentSelected | isSelected;

        if (mustTake && coaItem.AccountId != -1)
        {
            resultCoaItems.Add(coaItem);
        }

        foreach (var childCoa in coaItem.Children)
        {
            TraverseCoaItems(childCoa, coaItemIds, resultCoaItems, mustTake);
        }
    }
}
