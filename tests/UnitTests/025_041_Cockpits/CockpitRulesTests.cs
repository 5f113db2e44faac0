using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Category;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;
using Obbenix.Fa.Cockpits.Application.Helpers;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Services.Formula;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances.DomainEvents;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Coas;
using Obbenix.Fa.Cockpits.Domain.Entities.CockpitRows;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Localization;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Account = Obbenix.Fa.Cockpits.Domain.Entities.Balances.Account;
using BudgetPeriod = Obbenix.Fa.Cockpits.Domain.Entities.Balances.BudgetPeriod;
using FiscalYear = Obbenix.Fa.Cockpits.Domain.Entities.Balances.FiscalYear;

namespace UnitTests.Cockpits;

/// <summary>
/// The rules the cockpit jobs rest on: formula evaluation (NCalc), the cells of a cockpit row, the
/// balances built from postings, and the chart-of-accounts rows of a balance cockpit.
/// </summary>
public class CockpitRulesTests
{
    private static readonly NCalcEvaluator Evaluator = new();
    private static Dictionary<string, Amount> Values(params (string Name, decimal Value)[] values) =>
        values.ToDictionary(x => x.Name, x => Amount.Of(x.Value));

    [Theory]
    [InlineData("[Umsatz] - [Aufwand]", 150)]
    [InlineData("[umsatz] * 2", 400)]
    [InlineData("Tax([Umsatz], 8)", 16)]
    [InlineData("Discount([Umsatz], 10)", 180)]
    [InlineData("[Umsatz] / ([Aufwand] - 50)", 0)]
    [InlineData("[Umsatz] /0.5", 400)]
    public void Formulas_are_evaluated_over_the_named_amounts(string formula, decimal expected)
    {
        Assert.Equal(expected, Evaluator.Evaluate(formula, Values(("Umsatz", 200), ("Aufwand", 50))).Value);
    }

    [Theory]
    [InlineData("[Umsatz] + [Fehlt]")]
    [InlineData("[Umsatz] +* 2")]
    public void A_formula_naming_an_unknown_column_or_badly_formed_is_a_column_error(string formula)
    {
        Assert.Throws<CockpitColumnException>(() => Evaluator.Evaluate(formula, Values(("Umsatz", 200))));
    }

    [Fact]
    public void Formula_cells_evaluate_debit_and_credit_apart_and_stop_at_cycles()
    {
        var balance = new BalanceCell(BalanceAmount.Of(100m, 40m), ColumnId.Of("a"));
        var cells = new List<ICockpitCell> { balance };
        var doubled = new FormulaCell(new Formula("[a] * 2"), AccountType.Assets, cells, Evaluator, ColumnId.Of("b"));
        cells.Add(doubled);
        var plusOne = new FormulaCell(new Formula("[b] + [c]"), AccountType.Assets, cells, Evaluator, ColumnId.Of("c"));
        cells.Add(plusOne);

        Assert.Equal(BalanceAmount.Of(200m, 80m), doubled.GetValue());
        // c names itself: it is resolved once more inside, where it counts as empty, so the
        // evaluation ends instead of recursing for ever.
        Assert.Equal(BalanceAmount.Of(400m, 160m), plusOne.GetValue());
    }

    [Fact]
    public void Cost_center_cells_sum_their_children_and_give_their_share_of_the_total()
    {
        var children = new ICockpitCell[]
        {
            new CostCenterCell(BalanceAmount.Of(250m, 0m), BalanceAmount.Of(1000m, 0m), [], ColumnId.Of("1")),
            new CostCenterCell(BalanceAmount.Of(125m, 0m), BalanceAmount.Of(1000m, 0m), [], ColumnId.Of("2"))
        };
        var parent = new CostCenterCell(BalanceAmount.Empty, BalanceAmount.Of(1000m, 0m), children, ColumnId.Of("0"));

        Assert.Equal(37.5m, parent.GetPercentage());
        Assert.Equal(375m, parent.GetValue().GetAmount().Value);
        Assert.Equal(0m, new CostCenterCell(BalanceAmount.Of(5m, 0m), BalanceAmount.Empty, [], ColumnId.Of("3")).GetPercentage());
    }

    [Fact]
    public void Balance_sheet_accounts_carry_earlier_years_and_the_result_account_gets_last_years_result()
    {
        var cash = AccountBalanceKey.Of(1000, -1);
        var equity = AccountBalanceKey.Of(2900, -1);
        var sales = AccountBalanceKey.Of(3000, -1);
        var y2023 = DateRange.Of(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
        var y2024 = DateRange.Of(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
        var ledger = AccountLedger.Create(
            [new FiscalYear(y2024, AccountId.Of(2900)), new FiscalYear(y2023, AccountId.Of(2900))],
            [Account.Create(cash, AccountType.Assets, Amount.Of(100m)), Account.Create(equity, AccountType.Liabilities, Amount.Empty),
             Account.Create(sales, AccountType.Revenue, Amount.Empty)],
            [new DailyBalanceAmount(cash, Date.Of(new DateTime(2024, 1, 10)), BalanceAmount.Of(30m, 0m)),
             new DailyBalanceAmount(sales, Date.Of(new DateTime(2023, 6, 1)), BalanceAmount.Of(0m, 70m)),
             new DailyBalanceAmount(sales, Date.Of(new DateTime(2024, 3, 1)), BalanceAmount.Of(0m, 20m))],
            [new AnnualBalanceAmount(cash, Year.Of(2023), BalanceAmount.Of(50m, 0m))],
            []);
        var march = DateRange.Of(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));

        Assert.Equal(180m, ledger.GetBalance(cash, march).GetAmount().Value);
        Assert.Equal(-20m, ledger.GetBalance(sales, march).GetAmount().Value);
        Assert.Equal(-70m, ledger.GetBalance(equity, y2024).GetAmount().Value);
        Assert.Throws<KeyNotFoundException>(() => ledger.GetBalance(AccountBalanceKey.Of(9, -1), march));
    }

    [Fact]
    public void Postings_become_daily_and_yearly_changes_without_unconfirmed_and_with_deleted_reversed()
    {
        var balance = Balance.Create(TenantId.Of(Guid.NewGuid()), AccountId.Of(1000), CostCenterId.Of(-1), AccountType.Assets);
        var day = Date.Of(new DateTime(2024, 5, 2));
        balance.ProcessPostings([
            new Posting(day, AccountType.Assets, BalanceAmount.Of(100m, 0m), ConfirmationState.Confitrmed, DeletionState.NotDeleted),
            new Posting(day, AccountType.Assets, BalanceAmount.Of(0m, 30m), ConfirmationState.Confitrmed, DeletionState.Deleted),
            new Posting(day, AccountType.Assets, BalanceAmount.Of(999m, 0m), ConfirmationState.NotConfirmed, DeletionState.NotDeleted)]);

        var daily = Assert.Single(balance.DomainEvents.OfType<DailyBalanceChangedDomainEvent>());
        Assert.Equal(BalanceAmount.Of(100m, -30m), daily.BalanceAmount);
        Assert.Equal(Year.Of(2024), Assert.Single(balance.DomainEvents.OfType<AnnualBalanceChangedDomainEvent>()).Year);
        Assert.Throws<BusinessRuleValidationException>(() => balance.ProcessPostings(
            [new Posting(day, AccountType.Revenue, BalanceAmount.Of(1m, 0m), ConfirmationState.Confitrmed, DeletionState.NotDeleted)]));
    }

    [Fact]
    public void The_posting_checkpoint_only_moves_forward()
    {
        var checkpoint = PostingCheckpoint.Create(Guid.NewGuid());
        checkpoint.Update(7);

        Assert.Throws<Obbenix.Fa.Cockpits.Utilities.Exceptions.ValidationException>(() => checkpoint.Update(3));
        Assert.Equal(7, checkpoint.Value);
    }

    [Fact]
    public void Formula_titles_are_written_as_column_ids()
    {
        var saldo = new CustomColumnDto { Title = "Saldo", ColumnId = Guid.NewGuid() };

        Assert.Equal($"[{saldo.ColumnId}] - [Unbekannt]", ColumnFormulaMapper.ReplaceTitlesWithIds("[ Saldo ] - [Unbekannt]", [saldo]));
    }

    [Fact]
    public async Task Chart_of_accounts_rows_carry_each_columns_signed_amount_and_report_failing_formulas()
    {
        var saldo = Column(ColumnTypes.Balance, "Saldo", 1, null);
        var twice = Column(ColumnTypes.Formula, "Doppelt", 2, "[Saldo] * 2");
        var broken = Column(ColumnTypes.Formula, "Kaputt", 3, "[Fehlt] + 1");
        var cockpit = new BalanceCockpitDto(Guid.NewGuid(), null!, null!, null!, Guid.NewGuid(), Guid.NewGuid(), false, false, true, 1, [0], [], [saldo, twice, broken]);
        var handler = new GetCoaCockpitQueryHandler(new Tenant(), new Tenant(), new Tenant(), new Tenant(), new Tenant(), new Tenant(),
            new CockpitCellService(Evaluator), new CoaBuilderService());

        var response = await handler.Handle(new GetCoaCockpitQuery(cockpit, 2024, [0]), CancellationToken.None);

        Assert.Equal([1, 10], response.CoaItems.Select(x => x.Id));
        Assert.Equal("150", response.CoaItems[1].GetValue(saldo.ColumnId.ToString()));
        Assert.Equal("300", response.CoaItems[0].GetValue(twice.ColumnId.ToString()));
        Assert.Equal(string.Empty, response.CoaItems[1].GetValue(broken.ColumnId.ToString()));
        Assert.Equal([broken.ColumnId.ToString()], response.ErrorColumnNames);
    }

    [Fact]
    public void A_relative_budget_column_takes_the_default_budget_of_its_target_fiscal_year()
    {
        var key = AccountBalanceKey.Of(1000, -1);
        var ledger = AccountLedger.Create([], [Account.Create(key, AccountType.Assets, Amount.Empty)], [], [],
            [new BudgetPeriod(key, BudgetId.Of(1), Date.Of(new DateTime(2024, 6, 1)), Amount.Of(10m)),
             new BudgetPeriod(key, BudgetId.Of(2), Date.Of(new DateTime(2024, 6, 1)), Amount.Of(20m))]);
        var budget = Column(ColumnTypes.Budget, "Budget", 1, null) with { IsStatic = false, FiscalYear = 0, BudgetId = 1 };
        var cockpit = new BalanceCockpitDto(Guid.NewGuid(), null!, null!, null!, Guid.NewGuid(), Guid.NewGuid(), false, false, true, 1, [0], [], [budget]);
        var tenant = new TenantInfo("Muster AG", "", "", "", [new(1, "2023", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), 2900, 1),
            new(2, "2024", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), 2900, 2)]);

        var cells = new CockpitCellService(Evaluator).CreateAccountCells(cockpit,
            [new Obbenix.Fa.Cockpits.Application.Interfaces.Account(1000, "1000", "Kasse", 1, false, -1, "", 0, 0)], ledger, tenant, 2024);

        Assert.Equal(20m, Assert.Single(cells[1000]).GetValue().GetAmount().Value);
    }

    [Fact]
    public void A_mirrored_account_keeps_the_balance_on_its_normal_side_and_its_mirror_the_other()
    {
        var saldo = ColumnId.Of("s");
        var items = CoaItemBuilder.Create()
            .WithAccountType(2000, AccountType.Liabilities).WithAccount(1, 2000, SignInReporting.Credit, 0)
            .WithAccountType(3000, AccountType.Revenue).WithAccount(2, 3000, SignInReporting.Credit, 0)
            .WithAccountBalance(2000, [new BalanceCell(BalanceAmount.Of(0m, 80m), saldo)])
            .WithAccountBalance(3000, [new BalanceCell(BalanceAmount.Of(30m, 0m), saldo)])
            .WithAccountMirror(11, SignInReporting.Debit, 2000)
            .WithAccountMirror(12, SignInReporting.Debit, 3000)
            .Build();

        Assert.Equal([80m, 0m], new[] { items[1], items[11] }.Select(x => x.GetSignedAmount(saldo).Value));
        Assert.Equal([0m, 30m], new[] { items[2], items[12] }.Select(x => x.GetSignedAmount(saldo).Value));
    }

    [Fact]
    public async Task Renaming_a_category_finds_only_the_callers_tenants_own()
    {
        var tenant = new Tenant();
        await using var provider = new ServiceCollection()
            .AddDbContext<CockpitDbContext>(o => o.UseInMemoryDatabase(Guid.NewGuid().ToString()))
            .AddSingleton<Obbenix.Fa.BuildingBlocks.Application.Interfaces.IExecutionContextAccessor>(tenant)
            .BuildServiceProvider();
        var context = provider.GetRequiredService<CockpitDbContext>();
        var name = new LocalizedStringDto("Erfolg", "Result", "Résultat", "Risultato");
        var own = Category.Create(Guid.NewGuid(), LocalizedString.Of(name), false, tenant.TenantId);
        var other = Category.Create(Guid.NewGuid(), LocalizedString.Of(name), false, Guid.NewGuid());
        context.Categories.AddRange(own, other);
        await context.SaveChangesAsync();
        var handler = ActivatorUtilities.CreateInstance<UpdateCategoryCommandHandler>(provider);

        await handler.Handle(new UpdateCategoryCommand(own.Id, name with { De = "Umsatz" }), CancellationToken.None);
        await Assert.ThrowsAsync<Obbenix.Fa.Cockpits.Utilities.Exceptions.EntityNotFoundException>(() =>
            handler.Handle(new UpdateCategoryCommand(other.Id, name with { De = "Umsatz" }), CancellationToken.None));
        Assert.Equal("Umsatz", own.Name.DeValue);
        Assert.Equal("Erfolg", other.Name.DeValue);
    }

    [Fact]
    public async Task The_balance_clone_route_copies_the_balance_cockpit_with_its_columns()
    {
        await using var provider = new ServiceCollection()
            .AddDbContext<CockpitDbContext>(o => o.UseInMemoryDatabase(Guid.NewGuid().ToString()))
            .AddSingleton<Obbenix.Fa.BuildingBlocks.Application.Interfaces.IExecutionContextAccessor>(new Tenant())
            .BuildServiceProvider();
        var context = provider.GetRequiredService<CockpitDbContext>();
        var text = LocalizedString.Of(new LocalizedStringDto("Erfolg", "Result", "Résultat", "Risultato"));
        var id = Guid.NewGuid();
        context.BalanceCockpits.Add(BalanceCockpit.Create(id, text, text, text, true, Guid.NewGuid(), Guid.NewGuid(), false, true, 1, [0], [10],
            [CustomColumn.Create(Guid.NewGuid(), text, id, null, null, ColumnTypes.Balance, true, 1, 0, false, null, null, "", true, Guid.NewGuid())]));
        await context.SaveChangesAsync();
        var module = new Recorded();

        await On<BalanceCockpitController>(module).Clone(id, CancellationToken.None);
        await ActivatorUtilities.CreateInstance<CloneBalanceCockpitCommandHandler>(provider)
            .Handle(Assert.IsType<CloneBalanceCockpitCommand>(module.Sent), CancellationToken.None);
        await context.SaveChangesAsync();

        Assert.Equal(2, context.BalanceCockpits.Count());
        Assert.Equal(2, context.CustomColumns.Select(x => x.CockpitId).Distinct().Count());
    }

    [Fact]
    public async Task The_tenant_route_asks_for_the_cockpits_of_the_tenant_it_names()
    {
        var module = new Recorded();
        var tenantId = Guid.NewGuid();

        await On<CockpitController>(module).GetAllForTenant(tenantId, CancellationToken.None);

        Assert.Equal(tenantId, Assert.IsType<GetCockpitListQuery>(module.Sent).TenantId);
    }

    private static T On<T>(ICockpitModule module) where T : ControllerBase, new() => new()
    {
        ControllerContext = new ControllerContext
            { HttpContext = new DefaultHttpContext { RequestServices = new ServiceCollection().AddSingleton(module).BuildServiceProvider() } }
    };

    /// <summary>Keeps what a controller sends into the module.</summary>
    private sealed class Recorded : ICockpitModule
    {
        public object? Sent { get; private set; }
        public Task Send(ICommandRequest command, CancellationToken cancellationToken) { Sent = command; return Task.CompletedTask; }
        public Task<TResult> Send<TResult>(ICommandRequest<TResult> command, CancellationToken cancellationToken) { Sent = command; return Task.FromResult(default(TResult)!); }
        public Task<TResult> Send<TResult>(IQueryRequest<TResult> query, CancellationToken cancellationToken) { Sent = query; return Task.FromResult(default(TResult)!); }
    }

    private static CustomColumnDto Column(ColumnTypes type, string name, int order, string? formula) => new()
    {
        ColumnType = type, ColumnId = Guid.NewGuid(), DisplayOrder = order, Formula = formula, IsStatic = true,
        Name = new LocalizedStringDto(name, name, name, name), FromDate = new DateTime(2024, 1, 1), ToDate = new DateTime(2024, 12, 31)
    };

    /// <summary>One tenant's catalogue and ledger: a cash account (start 100, +50 in March) under a group.</summary>
    private sealed class Tenant : Obbenix.Fa.BuildingBlocks.Application.Interfaces.IExecutionContextAccessor, ICoaService, IAccountService, ITenantService,
        IBudgetService, ICockpitDataService
    {
        private static readonly CoaTreeItem Cash = new(10, "1000", "Kasse", CoaTreeItemType.Account, false, 1000, true, false, [], []);
        public string UserId => "anna";
        public string AppId => "";
        public Guid TenantId { get; } = Guid.NewGuid();
        public string[] Roles => [];
        public bool IsTenantContext => true;
        public string LocalizationLanguageName => "de";
        public Task<CoaInfo> GetCoas(Guid tenantId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<IReadOnlyList<AccountAreaWithItems>> GetCoaTrees(Guid tenantId, int coaId, IReadOnlyList<int> accountAreaIds, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<AccountAreaWithItems>>([new AccountAreaWithItems(0, "Bilanz", AccountAreaType.BALANCE,
                [new CoaTreeItem(1, "1", "Aktiven", CoaTreeItemType.Group, false, 0, true, true, [Cash], [])])]);
        public IEnumerable<CoaTreeItem> FlattenTree(CoaTreeItem root) => [root];
        public Task<AccountInfo> GetAll(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult(new AccountInfo([new Obbenix.Fa.Cockpits.Application.Interfaces.Account(1000, "1000", "Kasse", 1, false, -1, "", 100, 0)]));
        public Task<TenantInfo> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken) => Task.FromResult(new TenantInfo("Muster AG", "", "", "", []));
        public Task<BudgetDetails> GetBudgetsDetails(Guid tenantId, IEnumerable<int> budgetIds, IEnumerable<int> accountIds, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<IReadOnlyList<Obbenix.Fa.Cockpits.Application.Interfaces.Budget>> GetAll(Guid tenantId, int fiscalYearId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<AccountLedger> CreateLedger(DateTime dateFrom, DateTime dateUntil, CostCenterCockpitDto cockpit, IEnumerable<Obbenix.Fa.Cockpits.Application.Interfaces.Account> sourceAccounts, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<AccountLedger> CreateAccountLedgerAsync(IEnumerable<Obbenix.Fa.Cockpits.Application.Interfaces.Account> sourceAccounts, IEnumerable<int> costCenterIds,
            IEnumerable<CustomColumnDto> columns, int currentFiscalYearId, Guid tenantId, IBudgetService budgetClient, CancellationToken cancellationToken)
        {
            var key = AccountBalanceKey.Of(1000, -1);
            return Task.FromResult(AccountLedger.Create([], [Account.Create(key, AccountType.Assets, Amount.Of(100m))],
                [new DailyBalanceAmount(key, Date.Of(new DateTime(2024, 3, 1)), BalanceAmount.Of(50m, 0m))], [], []));
        }
    }
}
