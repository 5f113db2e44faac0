/*
 * Lets the user pick one interest-bearing account and a date range for a posting report. On
 * construction it seeds Options with accountFID -1 and an empty additional title. It then loads
 * the account list through a command whose result feeds the Accounts property. A reactive pipeline
 * keeps Account in step with both the accountFID option and the loaded list. The report also
 * forces showFCAmount off and adds a period hot option tied to DateRange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class InterestViewModel : BaseReportOptionsViewModel
{
    public override FCA.DataViews.DataViewTypes.DataViewType DataViewType =>
        FCA.DataViews.DataViewTypes.DataViewType.Posting;

    /// <summary>
    /// Resolved from the service provider on every access, not cached.
    /// </summary>
    private IAccountService AccountService => this.GetRequiredService<IAccountService>();

    /// <summary>
    /// Stays null until AccountsCommand produces its first result.
    /// </summary>
    public IReadOnlyList<Account>? Accounts => _accounts.Value;

    [Reactive] public Account? Account { set; get; }

    private ReactiveCommand<Unit, IReadOnlyList<Account>> AccountsCommand { get; }

    public DateRangeViewModel DateRange { get; }

    private readonly ObservableAsPropertyHelper<IReadOnlyList<Account>> _accounts;

    public InterestViewModel()
    {
        // When no loaded account has Id -1, the selection below falls back to the first account.
        Options["accountFID"]   = -1;
        Options["additionalTitle"] = string.Empty;

        DateRange = new DateRangeViewModel(this);

        AccountsCommand =
            ReactiveCommand.CreateFromTask(RefreshAccounts)
                .HandleExceptions(this);

        // Each completed run of the command replaces the list, which re-runs the selection
        // pipeline.
        _accounts = AccountsCommand
            .ToProperty(this, x => x.Accounts)
            .DisposeWith(_disposables);

        // The selection is re-evaluated whenever accountFID or the loaded account list changes;
        // values arriving before the accounts are loaded are dropped by the null check.
        Options.WhenAnyValue<int>("accountFID", true)
            .CombineLatest(this.WhenAnyValue(x => x.Accounts), (id, _) => id)
            .Where(_ => Accounts != null)
            .Select(id =>
            {
                // SingleOrDefault throws if several accounts share the Id. An empty list makes
                // both calls return null, so Account becomes null.
                return
                    Accounts.SingleOrDefault(x => x.Id == id)
                    ?? Accounts.FirstOrDefault();
            })
            .Subscribe(x => Account = x)
            .DisposeWith(_disposables);

        // Until this command returns a list, the pipeline above is held back by its null check.
        this.ExecInitCommand(AccountsCommand)
            .DisposeWith(_disposables);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Keeps the base common options and adds showFCAmount set to false.
        return base.BuildCommonOptions()
            .Append(SetCommonOption(CommonOption.showFCAmount, false));
    }

    private async Task<IReadOnlyList<Account>> RefreshAccounts()
    {
        // Only accounts with IsInterestAccount set are kept, in the order the service returns
        // them.
        return (await AccountService.GetAll(CancellationToken))
                .Where(x => x.IsInterestAccount)
                .ToList()
                .AsReadOnly();
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var options = base.OnCreateStaticHotOptions();

        // The period hot option edits the same DateRange instance created in the constructor.
        return
        [
            ..options,

            new PeriodHotOptionViewModel(this, DateRange)
        ];
    }
}
