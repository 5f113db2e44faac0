/*
 * Previews a report job and exports it as PDF, either from a saved job by its id or, for an
 * unsaved job, from the values passed in. Construction runs RefreshCommand at initialization. Each
 * activation listens for deletion messages about this job and asks for its own view to close when
 * one arrives.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

public class ReportJobPreviewViewModel : BaseReportPreviewViewModel
{
	private INotificationManager _notificationManager;
	private readonly ReportJobValueDto[] _reportJobValues;

	private IReportPreviewService _previewService => this.GetRequiredService<IReportPreviewService>();
	public override string ImageName => "Image";
	public override string Group => ReportingLocalization.Report_job;
	public override bool ShowDescription => true;
	public string ReportJobName { get; }


	public Guid ReportJobId { get; set; }

	public ReportJobPreviewViewModel(Guid reportJobId, string reportJobName, ReportJobValueDto[] reportJobValues = null)
	{
		_notificationManager = this.GetRequiredService<INotificationManager>();
		GetInitializationMessageFrom(_notificationManager);

		ReportJobId = reportJobId;
		ReportJobName = reportJobName;
		_reportJobValues = reportJobValues;

		// For example, a saved job's id becomes its 32 hex digits without hyphens. An unsaved job
		// with Guid.Empty gets a fresh random value instead, so two unsaved previews never share
		// an Id.
		Id = reportJobId != Guid.Empty ? reportJobId.ToString("N") : Guid.NewGuid().ToString("N");
		Title = reportJobName;
		Subtitle = ReportingLocalization.Preview_report_job;

		this.ExecInitCommand(RefreshCommand).DisposeWith(Disposables);
	}

	protected override void OnWhenActivated(CompositeDisposable disposable)
	{
		base.OnWhenActivated(disposable);

		// The non-empty check keeps an unsaved preview open even when a deletion message carries
		// Guid.Empty as its EntityId.
		MessageBus.Current.Listen<ReportJobDeletedMessage>(MessageContract)
			.Where(msg => ReportJobId != Guid.Empty && msg.EntityId == ReportJobId)
			.Subscribe(_ => this.SendMessage(new Framework.Messages.CloseMessage(ViewModelId)
			{
				Id = Id
			}))
			.DisposeWith(disposable);
	}

	protected override async Task<string?> OnExportReport(ExportTarget target)
	{
		// PDF is the only export target here, and any other target throws before the service is
		// called.
		if (target != ExportTarget.Pdf)
		{
			throw new NotSupportedException($"Export target '{target}' is not supported.");
		}

		// A saved job is exported by id, and _reportJobValues is not consulted in that case.
		if (ReportJobId != Guid.Empty)
			return await _previewService.ExportReportJob(_notificationManager, ReportJobId, CurrentCulture, CancellationToken);

		// An unsaved job has nothing else to export from, so a null or empty value array fails
		// here.
		if (_reportJobValues == null || _reportJobValues.Length == 0)
			throw new Exception("Report job values is null or empty");

		return await _previewService.ExportReportJob(_notificationManager, _reportJobValues, CurrentCulture, CancellationToken);
	}

	public override void Refresh()
	{
		// The subscription is tied to the view model's Disposables, not to an activation scope, so
		// it lives as long as the view model.
		RefreshCommand.Execute().Subscribe().DisposeWith(Disposables);
	}
}
