/*
 * Edits a report-job item's description in a blade that stays open until one of its commands
 * closes it. OK sanitizes the description text in place and closes with IsOK set to true. Close
 * closes with IsOK set to false. IsOK is the only state here that records which of the two
 * commands ended the edit.
 */
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.Extensions;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

public class ReportJobItemSettingsViewModel : BaseBladeContentViewModel
{
	public Guid ReportJobItemId { get; }
	public LocalizedString OriginalDescription { get; }

	/// <summary>
	/// Description
	/// </summary>
	[Reactive]
	public LocalizedString Description
	{
		get => des;
		set => this.RaiseAndSetIfChanged(ref des, value);
	}
	private LocalizedString des;

	public override ReactiveCommand<Unit, Unit> OkCommand { get; }
	public override ReactiveCommand<Unit, Unit> CloseCommand { get; }
	public override ReactiveCommand<Unit, Unit> RefreshCommand { get; }

	public bool CloseOnOuterClick => false;

	/// <summary>
	/// Stays false until a command closes the blade: OkCommand leaves it true and CloseCommand
	/// leaves it false.
	/// </summary>
	public bool IsOK { get; private set; }

	public ReportJobItemSettingsViewModel(Guid reportJobItemId, LocalizedString itemDescription)
	{
		ReportJobItemId = reportJobItemId;
		OriginalDescription = LocalizedString.CreateFrom(itemDescription);

		// Description holds the caller's own instance, so the in-place text change made by
		// OkCommand shows up on that same object.
		Description = itemDescription;

		OkCommand = ReactiveCommand.Create(() =>
		{
			// The sanitized text is written back before closing, so the closed view model's
			// Description never carries the unsanitized input.
			Description.Text = Description.Text.Sanitize();
			this.Close(Description, true);
		}).HandleExceptions(this);

		CloseCommand = ReactiveCommand.Create(() =>
		{
			this.Close(OriginalDescription, false);
		});

		RefreshCommand = ReactiveCommand.Create(() =>
		{
		}).HandleExceptions(this);
	}

	private void Close(LocalizedString description, bool isOK)
	{
		IsOK = isOK;
		this.CloseViewModel();
	}
}
