/*
 * Drives a report preview dialog that builds its report options from MergeData and then previews
 * or prints them. Once activated, setting MergeData runs MergeCommand. MergeCommand loads the
 * report's default preset values for the start of the current fiscal year, overlays the merge
 * options, and stores the result as ReportOptionData. Setting ReportOptionData in turn runs
 * PreviewCommand, unless an attached Report has AutoRefresh off. PreviewCommand exports a PDF
 * through the preview service. Export and print both re-apply the merge options before calling the
 * preview service, and print stays disabled until Initialized is true.
 */
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Framework.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;

public class ReportPreviewViewModel
    : BaseReportPreviewViewModel,
        IDialogViewModel,
        IActivatableViewModel
{
    /// <summary>
    /// Resolved once in the constructor, used for the initialization message, and passed to both
    /// the export and print calls of the preview service.
    /// </summary>
    private readonly INotificationManager _notificationManager;

    public ReportPreviewViewModel()
    {
        _notificationManager = this.GetRequiredService<INotificationManager>();

        GetInitializationMessageFrom(_notificationManager);

        MergeCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                // MergeCommand cannot run without MergeData and throws here instead.
                ArgumentNullException.ThrowIfNull(MergeData, nameof(MergeData));
                var reportId = MergeData.ReportId;

                var m = await ReportOptionService.GetDefaultPresetValueDictionary(
                    reportId,
                    Context.CurrentFiscalYear.DateFrom,
                    CancellationToken
                );
                var values = m.Values;

                // Later dictionaries win, so a merge option replaces a preset default with the
                // same key, compared case-insensitively.
                var mergeData = MergeDictionaries(values, MergeData.Options);

                var reportName = MergeData.ReportName;

                // The report name fills all four values of the preset's first argument.
                var  result = new ReportPresetDto(
                    new(reportName, reportName, reportName, reportName),
                    mergeData
                );

                // This assignment enables PreviewCommand and fires the ReportOptionData
                // subscription set up on activation.
                ReportOptionData = new(
                    reportName,
                    reportId,
                    result,
                    MergeData.RequestDataSet
                );
            })
            .HandleExceptions(this);

        // PreviewCommand can only execute while ReportOptionData is non-null, so OnExportReport's
        // null guard is not hit on this path.
        PreviewCommand = ReactiveCommand
            .CreateFromTask(
                async () => await ExportReport(ExportTarget.Pdf, true, true),
                this.WhenAnyValue(x => x.ReportOptionData).Select(x => x is not null)
            )
            .HandleExceptions(this);

        OkCommand = ReactiveCommand
            .CreateFromTask(() =>
            {
                this.CloseViewModel();
                return Task.FromResult(true);
            })
            .HandleExceptions(this);

        CancelCommand = ReactiveCommand.Create(() =>
        {
            this.CloseViewModel();
            return true;
        });

        // Select(x => x) passes Initialized through unchanged, so printing is enabled exactly
        // while it is true.
        IObservable<bool> printPreviwExist = this.WhenAnyValue(x => x.Initialized).Select(x => x);

        PrintReportCommand = ReactiveCommand
            .CreateFromTask(
                () => PrintReport(),
                printPreviwExist
            )
            .HandleExceptions(this);
    }

    /// <summary>
    /// Copies entries in argument order into a case-insensitive dictionary and skips null
    /// arguments. For example, {"A":1} followed by {"a":2,"B":3} gives {"A":2,"B":3}, because
    /// overwriting through the indexer keeps the first key's spelling. With no arguments it returns
    /// an empty dictionary.
    /// </summary>
    public static Dictionary<string, object?> MergeDictionaries(
        params IDictionary<string, object?>?[] dictionaries
    )
    {
        var result = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        foreach (var dict in dictionaries)
        {
            if (dict is null)
                continue;

            foreach (var kvp in dict)
            {
                result[kvp.Key] = kvp.Value;
            }
        }

        return result;
    }

    #region Properties

    public ReactiveCommand<Unit, string> PreviewCommand { get; }

    [Reactive]
    public ReportOptionData? ReportOptionData
    {
        get => field;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }

    internal ReportItemViewModel? Report { get; set; }

    /// <summary>
    /// Falls back to the generic localized report label when no Report is attached.
    /// </summary>
    public override string Title => Report?.Title ?? ReportingLocalization.Report;

    public override string ImageName => "Image";

    public override bool ShowDescription => true;

    /// <summary>
    /// JSON export is offered when no Report is attached or when the Report's type allows it.
    /// </summary>
    public override bool SupportsJsonExport =>
        Report is null || ReportType.FromId(Report.ReportType).SupportsJsonExport;

    /// <summary>
    /// Looked up on every access rather than cached.
    /// </summary>
    public IReportPresetService ReportOptionService => this.GetRequiredService<IReportPresetService>();
    public ReactiveCommand<Unit, Unit> MergeCommand { get; }
    public ReactiveCommand<Unit, bool> OkCommand { get; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; }
    public ReactiveCommand<Unit, Unit> PrintReportCommand { get; }

    [Reactive]
    public MergeData? MergeData
    {
        get => field;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }
    #endregion

    /// <summary>
    /// Returns the input unchanged if it or MergeData is null. Otherwise it returns a copy whose
    /// option values have the merge options laid over them, and whose data set falls back to
    /// MergeData's only when its own is null. Values already built by MergeCommand contain those
    /// options, so merging again leaves them the same.
    /// </summary>
    private ReportOptionData? ApplyMergeData(ReportOptionData? data)
    {
        if (data is null || this.MergeData is null)
        {
            return data;
        }

        return data with
        {
            ReportOptions = data.ReportOptions with
            {
                Values = MergeDictionaries(
                    data.ReportOptions.Values,
                    this.MergeData.Options
                )
            },
            RequestDataSet = data.RequestDataSet ?? this.MergeData.RequestDataSet
        };
    }

    /// <summary>
    /// Each non-null MergeData re-runs MergeCommand, and each non-null ReportOptionData may re-run
    /// PreviewCommand. Both the subscriptions and the command runs they start are tied to this
    /// activation's disposables.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposable)
    {
        this.WhenAnyValue(x => x.MergeData)
            .WhereNotNull()
            .Subscribe(x =>
            {
                Description = x.ReportName;
                this.ExecInitCommand(MergeCommand).DisposeWith(disposable);
            })
            .DisposeWith(disposable);

        this.WhenAnyValue(x => x.ReportOptionData)
            .WhereNotNull()
            .Subscribe(x =>
            {
                Description = x.ReportName;
                // An auto preview happens when no Report is attached or the attached one has
                // AutoRefresh set; otherwise the preview waits for Refresh or an explicit command
                // run.
                if (Report is null || Report.AutoRefresh)
                {
                    this.ExecInitCommand(PreviewCommand).DisposeWith(disposable);
                }
            })
            .DisposeWith(disposable);

        base.OnWhenActivated(disposable);
    }

    protected override async Task<string> OnExportReport(ExportTarget target)
    {
        // The token is read once, so the whole export uses the same token.
        var ct = CancellationToken;

        var optionData = ApplyMergeData(ReportOptionData);

        // Throws if ReportOptionData is null, since ApplyMergeData returns null unchanged.
        ArgumentNullException.ThrowIfNull(optionData, nameof(optionData));

        var previewService = this.GetRequiredService<IReportPreviewService>();
        ArgumentNullException.ThrowIfNull(previewService, nameof(previewService));

        var r = await previewService.ExportReport(
            _notificationManager,
            optionData,
            target,
            CultureInfo,
            ct
        );

        return r;
    }

    /// <summary>
    /// Prepares the options the same way as OnExportReport but prints with the PDF target. It is
    /// public, so the null guard matters when it is called outside PrintReportCommand.
    /// </summary>
    public async Task PrintReport()
    {
        var ct = CancellationToken;

        var optionData = ApplyMergeData(ReportOptionData);

        ArgumentNullException.ThrowIfNull(optionData, nameof(optionData));

        var previewService = this.GetRequiredService<IReportPreviewService>();
        ArgumentNullException.ThrowIfNull(previewService, nameof(previewService));

        await previewService.PrintReport(_notificationManager, optionData, ExportTarget.Pdf, CultureInfo, ct);
    }

    /// <summary>
    /// Re-runs the preview, tied to the view model's Disposables instead of an activation scope.
    /// </summary>
    public override void Refresh() => this.ExecInitCommand(PreviewCommand).DisposeWith(Disposables);
}

/// <summary>
/// ReportId selects the preset defaults and ReportName becomes the description and preset names.
/// Options override the defaults, and RequestDataSet is used when the option data has none.
/// </summary>
public record MergeData(Guid ReportId, string ReportName, Dictionary<string, object> Options, DataSet RequestDataSet);
