/*
 * Configure-and-preview screen for a report inside a report job. It overrides the base class's
 * persistence and reset hooks so they go through the report job service instead of the plain
 * report. Each call reads the job id fresh from the accessor and uses the job item's option id as
 * the preset being edited. The item's IsMissing flag goes to the base constructor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

public class ReportJobReportConfigurePreviewViewModel : ReportConfigurePreviewViewModel
{
    private readonly ReportJobItem _reportJobItem;
    /// <summary>
    /// Invoked on every call, so it yields whatever job id is current then, not the one at
    /// construction.
    /// </summary>
    private readonly Func<Guid> _jobIdAccessor;

    private IReportJobService ReportJobService => this.GetRequiredService<IReportJobService>();

    public ReportJobReportConfigurePreviewViewModel(
        ReportJobItem reportJobItem,
        ReportItemViewModel report,
        Func<Guid> jobIdAccessor) : base(report, reportJobItem.IsMissing)
    {
        _reportJobItem = reportJobItem;
        _jobIdAccessor = jobIdAccessor;
    }

    protected override async Task PersistAutoRefresh(bool autoRefresh)
    {
        await ReportJobService.SetReportJobItemAutoRefresh(
            _jobIdAccessor(),
            _reportJobItem.ReportJobItemId,
            autoRefresh,
            CancellationToken);
    }

    protected override async Task OnResetSettings(ReportItemViewModel report)
    {
        // An item with no option id uses Guid.Empty as its preset id.
        var currentPresetId = _reportJobItem.OptionId ?? Guid.Empty;
        var defaults = await ReportJobService.ResetReportJobPresetsDictionary(
            report.Id,
            currentPresetId,
            Context.CurrentFiscalYear.DateFrom,
            CancellationToken);
        OptionsViewModel.ApplyOptionValues(defaults.Values, report.AutoRefresh, false);
    }

    protected override async Task OnResetSettingsFromPreset(ReportItemViewModel report, Guid presetId)
    {
        // presetId must be one of Presets. Otherwise preset is null and the next line throws a
        // NullReferenceException.
        var preset = Presets.FirstOrDefault(p => p.Id == presetId)!;
        var currentPresetId = _reportJobItem.OptionId ?? Guid.Empty;
        // The job item's preset content is replaced first. The values are then read back under the
        // job item's own option id, not presetId, so the read reflects the replacement.
        await ReportJobService.ReplaceReportJobItemPreset(currentPresetId, preset.Id, CancellationToken);
        var presetValues = await ReportJobService.GetPresetValueDictionary(
            currentPresetId, Context.CurrentFiscalYear.DateFrom, CancellationToken);
        OptionsViewModel.ApplyOptionValues(presetValues.Values, report.AutoRefresh, false);
        ShowPresetAppliedConfirmation(preset);
    }
}
