/*
 * Builds lists of cockpit cells for each account for two cockpit views. For a balance cockpit,
 * each account first gets balance and budget cells in column display order, read from the ledger.
 * Formula cells are then built over those cells. Bracketed column names in the formulas are
 * rewritten to column GUIDs through a case-insensitive map built from the names in all four
 * languages. For a cost-center cockpit, each account gets one cell per child cost center plus one
 * nested cell per selected cost center, and all of them share a total taken over the root cost
 * centers. Both results are keyed by account Id.
 */
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Account = Obbenix.Fa.Cockpits.Application.Interfaces.Account;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.CockpitRows;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;

public class CockpitCellService : ICockpitCellService
{
    /// <summary>
    /// Passed to every FormulaCell so that the cell can evaluate its formula.
    /// </summary>
    private readonly IFormulaEvaluator _nCalcEvaluator;
    /// <summary>
    /// Used as the second part of AccountBalanceKey for balance and budget lookups, where
    /// CreateCostCenterCell puts a cost-center Id.
    /// </summary>
    private const int DEFAULT_ID = -1;

    public CockpitCellService(IFormulaEvaluator nCalcEvaluator) : base()
    { 
        _nCalcEvaluator = nCalcEvaluator;
    }

    public IDictionary<int, IEnumerable<ICockpitCell>> CreateAccountCells(
        BalanceCockpitDto cockpit,
        IEnumerable<Account> accounts,
        AccountLedger accountLedger, 
        TenantInfo tenantInfo,
        int currentFiscalYear)
    {
        var accountCellDict = new Dictionary<int, IEnumerable<ICockpitCell>>();
        // Overwritten by each budget column that has both dates and a BudgetId, so its value
        // carries over from one column and account to the next.
        var budgetId = BudgetId.Empty;

        // Build column name to GUID mapping for formula replacement
        var columnNameToGuid = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // If two columns share a name in any language, ignoring case, the column that comes later
        // in CustomColumns wins the mapping.
        foreach (var column in cockpit.CustomColumns)
        {
            // Map all non-empty language-specific names to this column's GUID
            var names = new[] { column.Name.En, column.Name.De, column.Name.Fr, column.Name.It };
            // Empty or whitespace-only names are skipped so that they never map to a column.
            foreach (var name in names.Where(n => !string.IsNullOrWhiteSpace(n)))
            {
                columnNameToGuid[name] = column.ColumnId.ToString();
            }
        }

        foreach (var account in accounts)
        {
            var cells = new List<ICockpitCell>();
            var formulaColumns = new List<(CustomColumnDto Column, ColumnId ColumnId)>();

            // First pass: Create non-formula cells in display order
            foreach (var column in cockpit.CustomColumns.OrderBy(x => x.DisplayOrder))
            {
                var columnId = ColumnId.Of(column.ColumnId.ToString());

                if (column.ColumnType == ColumnTypes.Balance)
                {
                    var balanceCells = CreateBalanceCell(account, column, accountLedger, currentFiscalYear, columnId);
                    // Null when the column lacks FromDate or ToDate; such a column gets no cell.
                    if (balanceCells  != null)
                    {
                        cells.Add(balanceCells);
                    }
                }
                else if (column.ColumnType == ColumnTypes.Budget)
                {
                    // budgetId is passed by ref and is shared across columns and accounts. A
                    // non-static budget column whose fiscal year is not found uses Empty.
                    var budgetCells = CreateBudgetCell(account, column, accountLedger, tenantInfo, currentFiscalYear, columnId, ref budgetId);
                    if (budgetCells != null)
                    {
                        cells.Add(budgetCells);
                    }
                }
                else if (column.ColumnType == ColumnTypes.Formula)
                {
                    // Formula columns will be processed in second pass
                    formulaColumns.Add((column, columnId));
                }
            }

            // Second pass: Create formula cells in display order, now that all non-formula cells exist
            foreach (var (column, columnId) in formulaColumns)
            {
                var formulaCell = CreateFormulaCell(account, column, cells, columnId, columnNameToGuid);
                if (formulaCell != null)
                {
                    cells.Add(formulaCell);
                }
            }

            // Add throws ArgumentException if accounts contains the same Id twice.
            accountCellDict.Add(account.Id, cells);
        }

        return accountCellDict;
    }

    public IDictionary<int, IList<ICockpitCell>> CreateAccountCCCells(
        CostCenterCockpitDto cockpit,
        IEnumerable<Account> selectedAccounts,
        IEnumerable<CostCenter> selectedCostCenters,
        AccountLedger accountLedger,
        DateRange dateRange)
    {
        var accountCCCellDict = new Dictionary<int, IList<ICockpitCell>>();

        foreach (var account in selectedAccounts)
        {
            var cells = new List<ICockpitCell>();
            // With no selected cost centers, the account gets no entry in the result at all.
            if (selectedCostCenters.Any())
            {
                // Selected cost centers with GroupId above 0 count as roots; if there are none,
                // their child cost centers with GroupId above 0 are used instead.
                var rootCostCenters = selectedCostCenters.Where(x => x.GroupId > 0);
                if (!rootCostCenters.Any())
                {
                    rootCostCenters = selectedCostCenters.SelectMany(x => x.CostCenters).Where(x => x.GroupId > 0);
                }

                // For example, roots A and B with ledger balances 100 and 50 give a totalAmount of
                // 150, which is shared by every cell of this account.
                var totalAmount = rootCostCenters.Aggregate(BalanceAmount.Empty, (x, y) => x + accountLedger.GetBalance(AccountBalanceKey.Of(account.Id, y.Id), dateRange));

                foreach (var selectedCostCenter in selectedCostCenters)
                {
                    IList<ICockpitCell> childCells = new List<ICockpitCell>();
                    foreach (var costCenter in selectedCostCenter.CostCenters)
                    {
                        // An empty child list makes CreateCostCenterCell read this cost center's
                        // own balance from the ledger.
                        var costCenterCell = CreateCostCenterCell(account, costCenter, accountLedger, dateRange, totalAmount, Array.Empty<ICockpitCell>(), ColumnId.Of(costCenter.Id.ToString()));
                        if (costCenterCell != null)
                        {
                            cells.Add(costCenterCell);
                            childCells.Add(costCenterCell);
                        }
                    }

                    // Create a nested cell with all children
                    var costCenterNestedCell = CreateCostCenterCell(account, selectedCostCenter, accountLedger, dateRange, totalAmount, childCells, ColumnId.Of(selectedCostCenter.Id.ToString()));
                    if (costCenterNestedCell != null)
                    {
                        cells.Add(costCenterNestedCell);
                    }
                }

                accountCCCellDict.Add(account.Id, cells);
            }
        }

        return accountCCCellDict;
    }

    private ICockpitCell CreateBalanceCell(Account account, CustomColumnDto column, AccountLedger accountLedger, int currentFiscalYear, ColumnId columnId)
    {
        // Both dates are required, because GetDateRange reads their values.
        if (!column.FromDate.HasValue || !column.ToDate.HasValue)
            return null;

        var dateRange = GetDateRange(column, currentFiscalYear);
        var balance = accountLedger.GetBalance(AccountBalanceKey.Of(account.Id, DEFAULT_ID), dateRange);
        return new Domain.Entities.CockpitRows.BalanceCell(balance, columnId);
    }

    private ICockpitCell CreateBudgetCell(Account account, CustomColumnDto column, AccountLedger accountLedger, TenantInfo tenantInfo, int currentFiscalYear, ColumnId columnId, ref BudgetId budgetId)
    {
        // BudgetId must be set even for non-static columns, where it is not used.
        if (!column.FromDate.HasValue || !column.ToDate.HasValue || !column.BudgetId.HasValue)
            return null;

        var dateRange = GetDateRange(column, currentFiscalYear);
        if (!column.IsStatic)
        {
            // A null FiscalYear counts as 0; with current year Y and FiscalYear -1, the first
            // fiscal year whose range contains Y-1 is used.
            var fiscalYear = tenantInfo.FiscalYears.FirstOrDefault(x => DateRange.Of(x.DateFrom, x.DateUntil).ContainsYear(Year.Of(currentFiscalYear + column.FiscalYear.GetValueOrDefault())));
            if(fiscalYear != null)
            {
                budgetId = BudgetId.Of(fiscalYear.DefaultBudgetId);
            }
            else
            {
                budgetId = BudgetId.Empty;
            }
        }
        else
        {
            budgetId = BudgetId.Of(column.BudgetId);
        }

        var budgetAmount = accountLedger.GetBudget(AccountBalanceKey.Of(account.Id, DEFAULT_ID), budgetId, dateRange);
        return new Domain.Entities.CockpitRows.BalanceCell(budgetAmount, columnId);
    }

    private ICockpitCell CreateFormulaCell(Account account, CustomColumnDto column, IEnumerable<ICockpitCell> existingCells, ColumnId columnId, Dictionary<string, string> columnNameToGuid)
    {
        // A blank formula produces no cell.
        if (string.IsNullOrWhiteSpace(column.Formula))
            return null;

        // Replace column names in formula with column IDs
        var processedFormula = ReplaceColumnNamesWithGuids(column.Formula, columnNameToGuid);

        return new Domain.Entities.CockpitRows.FormulaCell(
            new Domain.Entities.Cells.ValueObjects.Formula(processedFormula),
            AccountType.Of(account.Type),
            existingCells,
            _nCalcEvaluator,
            columnId);
    }

    private static string ReplaceColumnNamesWithGuids(string formula, Dictionary<string, string> columnNameToGuid)
    {
        // Replace column names in formula brackets with their GUIDs
        return System.Text.RegularExpressions.Regex.Replace(formula, @"\[([^\]]+)\]", match =>
        {
            var columnName = match.Groups[1].Value;
            if (columnNameToGuid.TryGetValue(columnName, out var guid))
            {
                return $"[{guid}]";
            }
            return match.Value; // Keep original if no mapping found
        }, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }

    private ICockpitCell CreateCostCenterCell(Account account, CostCenter costCenter, AccountLedger accountLedger, DateRange dateRange, BalanceAmount totalAmount, IEnumerable<ICockpitCell> existingCells, ColumnId columnId)
    {
        if (costCenter == null) 
            return null;

        // When child cells are given, the cell's own balance is Empty, because its value comes
        // from the children.
        var balance = existingCells.Any() ? BalanceAmount.Empty : accountLedger.GetBalance(AccountBalanceKey.Of(account.Id, costCenter.Id), dateRange);

        return new Domain.Entities.CockpitRows.CostCenterCell(balance, totalAmount, existingCells, columnId);
    }

    private static DateRange GetDateRange(CustomColumnDto column, int currentFiscalYear)
    {
        // Static columns use their dates exactly as stored.
        if (column.IsStatic)
        {
            return new DateRange(
                Domain.Entities.Balances.Date.Of(column.FromDate.Value),
                Domain.Entities.Balances.Date.Of(column.ToDate.Value)
            );
        }

        // Non-static columns keep only the month and day of each date and take the year as
        // currentFiscalYear plus FiscalYear, so FiscalYear must have a value here.
        return new DateRange(
            Domain.Entities.Balances.Date.Of(new DateTime(currentFiscalYear + column.FiscalYear.Value, column.FromDate.Value.Month, column.FromDate.Value.Day)),
            Domain.Entities.Balances.Date.Of(new DateTime(currentFiscalYear + column.FiscalYear.Value, column.ToDate.Value.Month, column.ToDate.Value.Day))
        );
    }
}
