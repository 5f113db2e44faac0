using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

/// <summary>
/// Configure blade for a ReportJob row. Mirrors the base attachment editor's
/// AutoRefresh toggle but persists to <c>ReportJobItem.AutoRefresh</c> (per-row)
/// rather than to <c>Attachment.AutoRefresh</c> (per-attachment).
/// </summary>
public class ReportJobAttachmentConfigureViewModel : AttachmentConfigureViewModel
{
    /// <summary>
    /// Fixed at construction. The job id, by contrast, is read through the accessor on each save.
    /// </summary>
    private readonly Guid _reportJobItemId;
    private readonly Func<Guid> _jobIdAccessor;

    private IReportJobService ReportJobService => this.GetRequiredService<IReportJobService>();

    public ReportJobAttachmentConfigureViewModel(
        AttachmentItemViewModel vm,
        Boolean isMissing,
        Guid reportJobItemId,
        Func<Guid> jobIdAccessor) : base(vm, isMissing)
    {
        _reportJobItemId = reportJobItemId;
        _jobIdAccessor = jobIdAccessor;
    }

    protected override async Task PersistAutoRefresh(Boolean autoRefresh)
    {
        // The accessor is called at persist time, so the job id in effect then is used, not the
        // one at construction.
        await ReportJobService.SetReportJobItemAutoRefresh(
            _jobIdAccessor(),
            _reportJobItemId,
            autoRefresh,
            CancellationToken).ConfigureAwait(true);
    }
}
