/*
 * Loads the charts of accounts and account areas once at initialization, puts a placeholder entry
 * with id -1 at the front of each chart's views and of the areas, and publishes both lists. It
 * then keeps the chart, view and area ids in Options in line with those lists. The "coaFID" option
 * and the loaded charts together resolve CurrentCoa, which feeds CoaViews. A view or area id
 * missing from its current list falls back to -1.
 */
using System.Collections;
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;
using Obbenix.Fa.Rest.Client.Services.Coas;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;

public abstract class BaseCoaReportOptionsViewModel : BaseReportOptionsViewModel
{
    #region Dependency Injection
    
    /// <summary>
    /// Resolved from the container on every access rather than cached.
    /// </summary>
    private ICoaService _coaServiceService => this.GetRequiredService<ICoaService>();

    #endregion
    
    #region Reactive properties
    [Reactive] public IReadOnlyList<Coa> Coas { get; private set; }
    public override DataViewType DataViewType => DataViewType.Posting;

    /// <summary>
    /// Set both when the "coaFID" option changes and when Coas loads; CoaViews is derived from it.
    /// </summary>
    [Reactive] protected Coa CurrentCoa { get; set; }
    [Reactive] public IReadOnlyList<AccountArea> AccountAreas { get; private set; }

    private readonly ObservableAsPropertyHelper<IReadOnlyList<CoaView>> _coaViews;
    public IReadOnlyList<CoaView> CoaViews => _coaViews.Value;
    
    #endregion
    
    #region Commands

    /// <summary>
    /// Returns the prepared lists instead of assigning them, so the subscription below is the only
    /// place that publishes Coas and AccountAreas.
    /// </summary>
    private ReactiveCommand<Unit, (IList<Coa> Coas, IList<AccountArea> AccountAreas)> RefreshCoasCommand { get; }

    #endregion
    
    #region Reactive and common properties
    [Reactive] public bool EnableEmptyItem { get; set; }
    #endregion

    public BaseCoaReportOptionsViewModel()
    {
        #region Default empty options

        Coas = Array.Empty<Coa>();
        AccountAreas = Array.Empty<AccountArea>();


        // -1 matches the placeholder ids prepended by the refresh command, so the defaults select
        // "no special view" and "all account areas" once lists load.
        Options["coaFID"] = -1;
        Options["coaViewFID"] = -1;
        Options["accAreaFID"] = -1;
        Options["titleBefore1"] = true;
        Options["titleBefore2"] = false;
        Options["titleBefore3"] = false;
        Options["titleBefore4"] = false;

        Options["titleBefore5"] = false;

        Options["titleAfter1"] = true;
        Options["titleAfter2"] = true;
        Options["titleAfter3"] = true;
        Options["titleAfter4"] = true;
        Options["titleAfter5"] = true;

        Options["additionalTitle"] = string.Empty; //Zusätzlicher Titel
        #endregion

        #region Commands

        // Each chart's views get a "no special view" entry at the front, e.g. views [10, 11]
        // become [-1, 10, 11], and the areas get an "all account areas" entry with id -1.
        RefreshCoasCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                var coas = await _coaServiceService.GetAll(CancellationToken);
                var coasWithDefaultItem = coas.Coas
                    .Select(x => x with { Views = x.Views.Prepend(new CoaView(-1, ReportingLocalization.NoSpecialView))
                        .ToList() })
                    .ToList();
                
                var areasWithAllItem = coas.AccountAreas
                    .Prepend(new AccountArea(-1, ReportingLocalization.AllAccountAreas, (AccountAreaType)(-1)))
                    .ToList();
                
                return ((IList<Coa>)coasWithDefaultItem, (IList<AccountArea>)areasWithAllItem);
            })
            .HandleExceptions(this);

        // Assigning Coas here triggers the Coas subscription below, which resolves CurrentCoa from
        // the stored "coaFID".
        RefreshCoasCommand
            .Subscribe(x =>
            {
                Coas = x.Coas.AsReadOnly();
                AccountAreas = x.AccountAreas.AsReadOnly();
            })
            .DisposeWith(Disposables);

        #endregion

        //Set view list depends on the current coa
        _coaViews = this
            .WhenAnyValue(x => x.CurrentCoa)
            .Select(x => x?.Views ?? Enumerable.Empty<CoaView>().ToList())
            .ToProperty(this, x => x.CoaViews)
            .DisposeWith(Disposables);

        #region Subscription to properties

        // Ignored until charts are loaded. An unknown id falls back to the master chart, e.g. id 7
        // with charts {3 master, 5} gives chart 3 and writes 3 back; with no master, CurrentCoa
        // becomes null and the option -1.
        this
            .WhenAnyValue<int>("coaFID", false)
            .Where(_ => Coas?.Count > 0)
            .Select(id => Coas?.SingleOrDefault(x => x.Id == id) ?? Coas?.FirstOrDefault(x => x.IsMaster))
            .Subscribe(x =>
            {
                CurrentCoa = x;
                Options["coaFID"] = x?.Id ?? -1;
            })
            .DisposeWith(Disposables);

        this
            .WhenAnyValue(x => x.Coas)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                // Only an unset or unknown chart is replaced by the master chart, so a chart chosen
                // before loading is kept.
                var coaFID = (int)Options["coaFID"];
                var coa = x.SingleOrDefault(a => a.Id == coaFID) ?? x.FirstOrDefault(a => a.IsMaster);
                CurrentCoa = coa;
                Options["coaFID"] = coa?.Id ?? -1;
            })
            .DisposeWith(Disposables);

        // Resets an area id not in the loaded list to -1; -1 itself always matches the prepended
        // entry.
        this
            .WhenAnyValue(x => x.AccountAreas)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                var accAreaFID = (int)Options["accAreaFID"];
                if (accAreaFID != -1 && !AccountAreas.Any(a => a.Id == accAreaFID))
                    Options["accAreaFID"] = -1;
            })
            .DisposeWith(Disposables);

        // Runs whenever the chart changes, e.g. view 12 from the previous chart with new views
        // [-1, 20] is reset to -1.
        this
            .WhenAnyValue(x => x.CoaViews)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                var coaViewFID = (int)Options["coaViewFID"];
                if (coaViewFID != -1 && !CoaViews.Any(a => a.Id == coaViewFID))
                    Options["coaViewFID"] = -1;
            })
            .DisposeWith(Disposables);

        #endregion
        
        // Starts the one-time load that drives the subscriptions above.
        this
            .ExecInitCommand(RefreshCoasCommand)
            .DisposeWith(_disposables);
    }
    

    /// <summary>
    /// EnableEmptyItem follows "inclZeroAccount" only when the report defines that option;
    /// otherwise it keeps its default false.
    /// </summary>
    protected override void OnCofigure()
    {
        base.OnCofigure();
        
        if(Options.ContainsOption("inclZeroAccount"))
            this
                .WhenAnyValue<bool>("inclZeroAccount", true)
                .Subscribe(x => EnableEmptyItem = x)
                .DisposeWith(Disposables);
    }

    /// <summary>
    /// Appends the chart name after the base items, or an empty string when no chart is resolved.
    /// </summary>
    public override IEnumerable<ReportOptionPreviewItem> GetReportOptionFilteringPreviewItems()
    {
        var result = new List<ReportOptionPreviewItem>();
        result.AddRange(base.GetReportOptionFilteringPreviewItems());
        result.Add(new ReportOptionPreviewItem("Char of accounts", CurrentCoa?.Name ?? string.Empty));

        return result;
    }
}
