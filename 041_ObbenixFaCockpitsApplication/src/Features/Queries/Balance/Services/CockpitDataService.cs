/*
 * Builds account ledgers from balance data stored in SQL Server. Each public method opens a
 * connection from the factory and sends one batch of two SELECTs through Dapper's
 * QueryMultipleAsync: annual balances up to the end year, and daily balances inside the date
 * range. It reads the two result sets in that order and maps the rows with the shared private
 * helpers. CreateAccountLedgerAsync derives its dates from column definitions and adds budget
 * periods from the supplied budget client. CreateLedger takes explicit dates and uses asset
 * accounts with empty amounts and no budgets.
 */
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using System.Data.SqlTypes;
using Dapper;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;

public class CockpitDataService(ISqlConnectionFactory sqlConnectionFactory) : ICockpitDataService {
  private readonly ISqlConnectionFactory connectionFactory = sqlConnectionFactory;

  /// <summary>
  /// Serves as the cost center when none are given, as the second argument to budgetClient.GetAll,
  /// and as the cost center in every budget period key.
  /// </summary>
  private const int DEFAULT_ID = -1;

  public async Task<AccountLedger> CreateAccountLedgerAsync(
      IEnumerable<Interfaces.Account> sourceAccounts,
      IEnumerable<int> costCenterIds,
      IEnumerable<CustomColumnDto> colunns,
      int currentFiscalYearId,
      Guid tenantId,
      IBudgetService budgetClient,
      CancellationToken cancellationToken) {

    using var connection = this.connectionFactory.GetOpenConnection();

    var accountIds = sourceAccounts.Select(x => x.Id).ToList();
    // A null sequence becomes a single cost center of -1. An empty sequence stays empty, so
    // CreateAccountEntities then creates no accounts.
    var costCenters = costCenterIds?.ToList() ?? [DEFAULT_ID];

    var dateRange = this.CalculateDateRange(colunns, currentFiscalYearId);
    // DateFrom and DateUntil are read through .Value and turned into DateTime values at midnight
    // for the query parameters.
    var dataParameters = new DynamicParameters(new {
      dateFrom = dateRange.DateFrom.Value.ToDateTime(TimeOnly.MinValue),
      dateUntil = dateRange.DateUntil.Value.ToDateTime(TimeOnly.MinValue),
      accountIds,
      costCenterIds = costCenters,
    });

    // The annual set has no lower bound: it takes every year up to the year of dateUntil. Only the
    // daily set is bounded on both sides, and BETWEEN includes both ends.
    const string query = """ 
                          SELECT 
                              [AccountId],
                          	    [CostCenterId],
                              [Year],
                              [Debit],
                              [Credit]
                          FROM [cockpit].[AnnualBalance] AB
                              INNER JOIN [cockpit].Balance B ON B.Id = AB.BalanceId 
                          WHERE [B].AccountId IN @accountIds AND B.CostCenterId IN @costCenterIds AND [Year] <= YEAR(@dateUntil)
                          ORDER BY [AccountId]

                          SELECT 
                           	[AccountId],
                          	    [CostCenterId],
                              [Date],
                              [Debit],
                              [Credit]
                          FROM [cockpit].[DailyBalance] DB
                              INNER JOIN [cockpit].Balance B ON B.Id = DB.BalanceId 
                          WHERE [B].AccountId IN @accountIds AND B.CostCenterId IN @costCenterIds AND [Date] BETWEEN @dateFrom AND @dateUntil
                          ORDER BY [AccountId]
                          """;

    var commandDefinition = new CommandDefinition(query, dataParameters, flags: CommandFlags.Buffered,   cancellationToken: cancellationToken);
    using var balances = await connection.QueryMultipleAsync(commandDefinition).ConfigureAwait(false);

    // The reads must follow the SELECT order. The first Read returns the annual rows and the
    // second the daily rows. Swapping them would pass Date rows to the annual mapper, which reads
    // a Year column.
    var annualBalancesResult = balances.Read().ToList();
    var dailyBalancesResult = balances.Read().ToList();

    var annualBalances = this.CreateAnnualBalances(annualBalancesResult);
    var dailyBalances = this.CreateDailyBalances(dailyBalancesResult);
    var accounts = this.CreateAccountEntities(sourceAccounts, costCenters);

    // The budget ids for the tenant are fetched first. Their details are then requested for only
    // the queried accounts. Every period is keyed to its account and cost center -1, whatever cost
    // centers were requested, and its amount is cast to decimal.
    var budgets = (await budgetClient.GetAll(tenantId, DEFAULT_ID, cancellationToken)).Select(b => b.BudgetId).ToList();
    var budgetAmounts = (await budgetClient.GetBudgetsDetails(tenantId, budgets, accountIds, cancellationToken)).Periods.Select(p => new Domain.Entities.Balances.BudgetPeriod(new AccountBalanceKey(new AccountId(p.AccountId), new CostCenterId(DEFAULT_ID)), new BudgetId(p.BudgetId), new Date(DateOnly.FromDateTime(p.Date)), new Domain.Entities.Common.Amount((decimal)p.Amount))).ToList();

    // The first collection passed to AccountLedger.Create is always empty here.
    return AccountLedger.Create([], accounts, dailyBalances, annualBalances, budgetAmounts);
  }

  /// <summary>
  /// Unlike CreateAccountLedgerAsync, this uses the dates as given and cockpit.CostCenterIds
  /// directly, with no -1 fallback. It also passes an empty budget list to the ledger.
  /// </summary>
  public async Task<AccountLedger> CreateLedger(
    DateTime dateFrom,
    DateTime dateUntil,
    CostCenterCockpitDto cockpit,
    IEnumerable<Interfaces.Account> sourceAccounts,
    CancellationToken cancellationToken)
  {
    using var connection = this.connectionFactory.GetOpenConnection();

    var dataParameters = new DynamicParameters(new {
      dateFrom,
      dateUntil,
      accountIds = sourceAccounts.Select(x => x.Id),
      costCenterIds = cockpit.CostCenterIds,
    });

    const string annualBalancesQuery = """ 
                          SELECT 
                              [AccountId],
                          	    [CostCenterId],
                              [Year],
                              [Debit],
                              [Credit]
                          FROM [cockpit].[AnnualBalance] AB
                              INNER JOIN [cockpit].Balance B ON B.Id = AB.BalanceId 
                          WHERE [B].AccountId IN @accountIds AND B.CostCenterId IN @costCenterIds AND [Year] <= YEAR(@dateUntil)
                          ORDER BY [AccountId]

                          SELECT 
                           	[AccountId],
                          	    [CostCenterId],
                              [Date],
                              [Debit],
                              [Credit]
                          FROM [cockpit].[DailyBalance] DB
                              INNER JOIN [cockpit].Balance B ON B.Id = DB.BalanceId 
                          WHERE [B].AccountId IN @accountIds AND B.CostCenterId IN @costCenterIds AND [Date] BETWEEN @dateFrom AND @dateUntil
                          ORDER BY [AccountId]
                          """;

    var commandDefinition = new CommandDefinition(annualBalancesQuery, dataParameters, flags: CommandFlags.Buffered, cancellationToken: cancellationToken);
    using var balances = await connection.QueryMultipleAsync(commandDefinition).ConfigureAwait(false);

    var annualBalancesResult = balances.Read().ToList();
    var dailyBalancesResult = balances.Read().ToList();

    var annualBalances = this.CreateAnnualBalances(annualBalancesResult);
    var dailyBalances = this.CreateDailyBalances(dailyBalancesResult);

    // One account is created per source account and cost center, so 2 accounts and 3 cost centers
    // give 6 entries. Every entry is typed Assets with Amount.Empty and does not use the source
    // account's type or starting balance.
    var accounts = new List<Domain.Entities.Balances.Account>();
    foreach (var account in sourceAccounts)
    {
      foreach (var costCenterId in cockpit.CostCenterIds)
      {
        var accountBalanceKey = AccountBalanceKey.Of(account.Id, costCenterId);
        accounts.Add(Domain.Entities.Balances.Account.Create(accountBalanceKey, Domain.Entities.Common.AccountType.Assets, Domain.Entities.Common.Amount.Empty));
      }
    }

    return AccountLedger.Create([], accounts, dailyBalances, annualBalances, []);
  }

  /// <summary>
  /// Only Balance columns count. The range starts at their earliest FromDate and ends at their
  /// latest ToDate. If every date is null or there are no such columns, the ends fall back to the
  /// SQL Server datetime minimum and maximum.
  /// </summary>
  private Domain.Entities.Balances.DateRange CalculateDateRange(IEnumerable<CustomColumnDto> columns, int currentFiscalYear)
  {
    var staticColumns = columns.Where(x => x.ColumnType == ColumnTypes.Balance);
    var dateFrom = staticColumns.Min(x => x.FromDate) ?? SqlDateTime.MinValue.Value;
    var dateUntil = staticColumns.Max(x => x.ToDate) ?? SqlDateTime.MaxValue.Value;

    // These are the Balance columns not marked static. Their FiscalYear is treated as an offset
    // from currentFiscalYear.
    var dynamicColumns = staticColumns.Where(x => x.IsStatic is false);
    if (dynamicColumns.Any())
    {
      // Sorting by FiscalYear makes first the smallest offset and last the largest.
      var first = dynamicColumns.OrderBy(x => x.FiscalYear).First();
      var last = dynamicColumns.OrderBy(x => x.FiscalYear).Last();
      // For the first column only the month and day of FromDate are kept, and the year comes from
      // the offset; the last column's ToDate is shifted by the same number of years. A 29
      // February FromDate throws here when the target year is not a leap year.
      var firstColumnDate = new DateTime(currentFiscalYear + first.FiscalYear.Value, first.FromDate.Value.Month, first.FromDate.Value.Day);
      // ToDate is moved by currentFiscalYear + FiscalYear − FromDate.Year years. So when FromDate
      // and ToDate fall in the same year, ToDate ends up in year currentFiscalYear + FiscalYear.
      var lastColumnDate = last.ToDate.Value.AddYears(currentFiscalYear + last.FiscalYear.Value - last.FromDate.Value.Year);

      // The offset dates can only widen the range. A static column reaching further keeps its own
      // bound.
      if (dateFrom > firstColumnDate)
      {
        dateFrom = firstColumnDate;
      }

      if (dateUntil < lastColumnDate)
      {
        dateUntil = lastColumnDate;
      }
    }

    return DateRange.Of(dateFrom, dateUntil);
  }

  /// <summary>
  /// The rows are dynamic, so AccountId, CostCenterId, Year, Debit and Credit must match the SELECT
  /// column names. Type mismatches in the Of calls surface only at run time.
  /// </summary>
  private List<AnnualBalanceAmount> CreateAnnualBalances(IEnumerable<dynamic> annualBalancesResult)
  {
    var annualBalances = new List<AnnualBalanceAmount>();
    foreach (var annualBalance in annualBalancesResult)
    {
      annualBalances.Add(new AnnualBalanceAmount(
          AccountBalanceKey.Of(annualBalance.AccountId, annualBalance.CostCenterId),
          Year.Of(annualBalance.Year),
          Domain.Entities.Common.BalanceAmount.Of(
            annualBalance.Debit,
            annualBalance.Credit)
          ));
    }

    return annualBalances;
  }

  /// <summary>
  /// Works like CreateAnnualBalances, but reads the Date column of the daily result set.
  /// </summary>
  private List<DailyBalanceAmount> CreateDailyBalances(IEnumerable<dynamic> dailyBalancesResult)
  {
    var dailyBalances = new List<DailyBalanceAmount>();
    foreach (var dailyBalance in dailyBalancesResult)
    {
      dailyBalances.Add(new DailyBalanceAmount(
          AccountBalanceKey.Of(dailyBalance.AccountId, dailyBalance.CostCenterId),
          Date.Of(dailyBalance.Date),
          Domain.Entities.Common.BalanceAmount.Of(
            dailyBalance.Debit,
            dailyBalance.Credit)
          ));
    }

    return dailyBalances;
  }

  /// <summary>
  /// Builds the product of source accounts and cost centers. Each entry takes its type from the
  /// source account's Type and its amount from StartingBalance cast to decimal, so every cost
  /// center starts with the same balance.
  /// </summary>
  private List<Domain.Entities.Balances.Account> CreateAccountEntities(IEnumerable<Interfaces.Account> sourceAccounts, IEnumerable<int> costCenterIds)
  {
    var accounts = new List<Domain.Entities.Balances.Account>();
    foreach (var account in sourceAccounts)
    {
      foreach (var costCenterId in costCenterIds)
      {
        accounts.Add(Domain.Entities.Balances.Account.Create(AccountBalanceKey.Of(account.Id, costCenterId), Domain.Entities.Common.AccountType.Of(account.Type), Domain.Entities.Common.Amount.Of((decimal)account.StartingBalance)));
      }
    }

    return accounts;
  }
}
