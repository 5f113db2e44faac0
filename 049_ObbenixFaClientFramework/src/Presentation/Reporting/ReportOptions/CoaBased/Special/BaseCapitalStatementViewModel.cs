/*
 * Options for capital-statement reports that are filtered by partner, with two variants that
 * differ only in their date range. When the view model is built, it creates its date range through
 * the subclass hook and sets the partner filter to -1. It then starts a command that loads the
 * partners and puts an "all partners" entry first. Two subscriptions keep CurrentPartner in step
 * with the partnerFID option. One fires when the option changes and the other fires when the
 * partner list arrives, so the partner resolves whichever happens first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public abstract class BaseCapitalStatementViewModel : BaseReportOptionsViewModel
{
    /// <summary>
    /// This is resolved on each access, so a service is looked up every time the command runs.
    /// </summary>
    IPartnerService _partnerService => this.GetRequiredService<IPartnerService>();

    /// <summary>
    /// Partners starts empty, so the Any() filters below hold back any selection until the load has
    /// finished.
    /// </summary>
    [Reactive] public Partner[] Partners { get; private set; }
    [Reactive] private Partner CurrentPartner { get; set; }
    private ReactiveCommand<Unit, Unit> RefreshPartnersCommand { get; }
        
    public DateRangeViewModel DateRange { get; protected set; }
        
    public override DataViewType DataViewType => DataViewType.Posting;

    /// <summary>
    /// The base constructor calls this, so overrides run before the derived constructor body and
    /// must not depend on state that body sets.
    /// </summary>
    protected abstract DateRangeViewModel OnCreateDateRange();

    public BaseCapitalStatementViewModel()
    {
        Partners = [];
        DateRange = OnCreateDateRange();
        // The -1 matches the Id of the "all partners" entry that is prepended after loading, so by
        // default the report covers all partners.
        Options["partnerFID"] = -1;

        RefreshPartnersCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var partners = await _partnerService.GetAll(CancellationToken);
                // Example: a service result of [B(5), A(3)] becomes [All(-1), A(3), B(5)]. Partner
                // ids must be unique, because SingleOrDefault throws on duplicates.
                Partners = partners.OrderBy(x => x.Name).Prepend(
                    new Partner(-1, ReportingLocalization.All_Partner, string.Empty, 0)).ToArray();
            })
            .HandleExceptions(this);

        Options.WhenAnyValue<int>("partnerFID")
            .Where(_ => Partners != null && Partners.Any())
            .Select(id => Partners.SingleOrDefault(x => x.Id == id) ?? Partners.FirstOrDefault())
            .Subscribe(x => CurrentPartner = x).DisposeWith(_disposables);
        
        this.WhenAnyValue(x => x.Partners)
            .WhereNotNull()
            .Where(x => x.Any()).Subscribe(x =>
            {
                // The ??= leaves any partner already chosen by the option stream untouched and
                // only fills in the first resolution after loading.
                CurrentPartner ??= Partners.SingleOrDefault(a => a.Id == (int)Options["partnerFID"]) ?? Partners.FirstOrDefault();
                
            }).DisposeWith(_disposables);
        
        this.ExecInitCommand(RefreshPartnersCommand).DisposeWith(_disposables);
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Partner reports keep every inherited common option and add account codes shown together
        // with the partner.
        return base.BuildCommonOptions().Append(SetCommonOption(CommonOption.showAccountCodeWithPartner, true));
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var options = base.OnCreateStaticHotOptions();
        // The period hot option edits the same DateRange that the subclass created.
        return [.. options, new PeriodHotOptionViewModel(this, DateRange)];
    }
}

public class CapitalStatementViewModel : BaseCapitalStatementViewModel
{
    public CapitalStatementViewModel()
    {
        Options["additionalTitle"] = string.Empty;
    }
    
    protected override DateRangeViewModel OnCreateDateRange() => new(this, dateFromKey: "dateFrom", dateUntilKey: "dateUntil");
}

public class CapitalStatementWithPYViewModel : BaseCapitalStatementViewModel
{
    public CapitalStatementWithPYViewModel()
    {
        // The title suffix starts empty.
        Options["additionalTitle"] = string.Empty;
    }

    /// <summary>
    /// This adds previous-year keys so that the report can compare against the prior year.
    /// </summary>
    protected override DateRangeViewModel OnCreateDateRange() => new DateRangeWithPreviousYearViewModel(this, dateFromKey: "dateFrom", dateUntilKey: "dateUntil",
        previousDateFromKey: "prevDateFrom", previousDateUntilKey: "prevDateUntil");
}
