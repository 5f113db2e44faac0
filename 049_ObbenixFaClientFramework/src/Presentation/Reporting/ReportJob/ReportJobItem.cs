using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

/// <summary>
/// Wraps one report-job value and builds its host view model lazily, on first navigation, not at
/// construction.
/// </summary>
public class ReportJobItem
{
	public Guid? ReportId { get; }
	public Guid ReportJobItemId { get; }
	public Guid? OptionId { get; }
	public Guid? AttachmentId { get; }
	public ReportJobItemType ReportJobItemType { get; }

	public LocalizedString Description { get; }

	public int ReportType { get; }
	public bool HasBody { get; }
	public bool IsMissing { get; }
	public bool HasChanges { get; set; }

	private AttachmentItemViewModel? attachmentItemViewModel;
	private ReportItemViewModel? reportItemViewModel;
	private readonly Func<NavigatedViewModel> factory;
	private NavigatedViewModel? navigatedViewModel;

	/// <summary>
	/// Preset definitions resolved for this item's report. Empty array means
	/// "no presets available".
	/// </summary>
	public ReportPresetModel[] Presets { get; set; } = Array.Empty<ReportPresetModel>();

	public bool IsDefaultReport { get; } = true;

	public ReportJobItem(ViewModelBase parent, ReportJobValueDto dto, Func<Guid> jobIdAccessor)
	{
		ReportId = dto.ReportId;
		ReportJobItemId = dto.ReportJobItemId;
		AttachmentId = dto.AttachmentId;
		ReportJobItemType = dto.ReportJobItemType;
		// A missing preset becomes Guid.Empty rather than null, so OptionId is never null when
		// built from a dto.
		OptionId = dto.PresetId ?? Guid.Empty;
		ReportType = dto.ReportType;
		HasBody = dto.HasBody;
		IsMissing = dto.IsMissing;
		// A dto without the flag counts as the default report.
		IsDefaultReport = dto.IsDefaultReport ?? true;
		Description = LocalizedString.CreateFrom(dto.ItemDescriptionLoc ?? LocalizedStringDto.Empty);

		// The factory also fills the attachment or report item field as a side effect, so those
		// fields stay null until the first call.
		factory = () =>
		{
			if (ReportJobItemType == ReportJobItemType.Attachment)
			{
				attachmentItemViewModel = CreateAttachmentItemViewModel(dto);

				return parent.CreateViewModel(() => new ReportJobAttachmentConfigureViewModel(attachmentItemViewModel, IsMissing, this.ReportJobItemId, jobIdAccessor)
				{
					ParentModel = parent,
					IsComposeMode = true
				});
			}
			else
			{
				// Report items default auto-refresh to false when the dto leaves it unset, while
				// attachment items default it to true.
				reportItemViewModel = new ReportItemViewModel(
					parent,
					dto.ReportId ?? Guid.Empty,
					OptionId,
					dto.ReportTitle,
					dto.ReportSubTitle,
					Description,
					CategoryItem.Empty,
					ReportType,
					IsDefault: IsDefaultReport,
					IsForReportJob: true,
					IsFavorite: false,
					AutoRefresh: dto.IsAutoRefresh ?? false);

				return parent.CreateViewModel(() => new ReportJobReportConfigurePreviewViewModel(this, reportItemViewModel, jobIdAccessor)
				{
					ParentModel = parent
				});
			}
		};
	}

	/// <summary>
	/// The id of the constructed host child view model (attachment-configure or report-preview),
	/// or null when not yet constructed. Used to exclude the sender from fan-out reload targets.
	/// </summary>
	public Guid? HostViewModelId => navigatedViewModel?.ViewModelId;

	public NavigatedViewModel GetNavigatedViewModel()
	{
		// The view model is built once and reused; later calls return the same instance, which
		// keeps HostViewModelId stable.
		navigatedViewModel ??= factory();
		return navigatedViewModel;
	}

	/// <summary>
	/// Cancels the preview generation of this item, if the host view model supports it.
	/// No-op when the item's view model has not been constructed yet or does not support cancellation.
	/// </summary>
	public void CancelInFlightPreview()
	{
		// Before the first GetNavigatedViewModel call the field is null, so the pattern test fails
		// and nothing is cancelled.
		if (navigatedViewModel is ICancellablePreview cancellable)
		{
			cancellable.CancelPreviewIfGenerating();
		}
	}

	/// <summary>
	/// Resumes the auto-refresh regeneration of an item whose preview was just invalidated,
	/// if the host view model supports it. No-op when the item's view model has not been
	/// constructed yet or does not support it.
	/// </summary>
	public void ResumeAutoPreview()
	{
		if (navigatedViewModel is ICancellablePreview cancellable)
		{
			cancellable.ResumeAutoPreviewIfNeeded();
		}
	}

	/// <summary>
	/// Fields the dto does not carry get fixed values: empty ids, zero size, minimum date and an
	/// empty string.
	/// </summary>
	public static AttachmentItemViewModel CreateAttachmentItemViewModel(ReportJobValueDto dto)
	{
		var description = LocalizedString.CreateFrom(dto.ItemDescriptionLoc ?? LocalizedStringDto.Empty);

		return new AttachmentItemViewModel(
			dto.AttachmentId ?? Guid.Empty,
			dto.ReportTitle,
			dto.ReportSubTitle,
			description,
			CategoryItem.Empty,
			Guid.Empty,
			dto.FileName,
			0,
			DateTimeOffset.MinValue,
			string.Empty,
			false,
			hasBody: dto.HasBody,
			autoRefresh: dto.IsAutoRefresh ?? true
		);
	}
}
