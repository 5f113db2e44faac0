/*
 * Lets the user edit a preset name held by a RenamePresetViewModel, with the names of existing
 * presets supplied to the text box and a required-value check attached. Bindings are made on each
 * activation and released with that activation's disposables.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Extensions;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Base;

public partial class RenamePresetView :
	DevExpress.XtraEditors.XtraUserControl,
	ReactiveUI.IViewFor<RenamePresetViewModel>
{
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public RenamePresetViewModel ViewModel { get; set; }

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	object ReactiveUI.IViewFor.ViewModel
	{
		get => ViewModel;
		set => ViewModel = value as RenamePresetViewModel;
	}

	public RenamePresetView()
	{
		InitializeComponent();
		if (this.IsInDesignMode())
		{
			return;
		}
		this.WhenActivated(OnWhenActivated);
	}

	private void OnWhenActivated(CompositeDisposable disposables)
	{
		ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
		textEdit.BindStringSanitized(ViewModel.PresetName, disposables);
		// Names are copied into an array once per activation; presets added later are seen only
		// after the view activates again.
		textEdit.ConfigureLocalizeUniqueness(ViewModel.Presets.Select(x => x.Name).ToArray());
		ViewModel.ValidationViewModel.EnsureValidationSubscribed();
		// BeginInvoke queues this on the UI thread, so it runs after this method returns and after
		// the command bindings below.
		BeginInvoke(() =>
		{
			textEdit.BindRequiredValidation(ViewModel.ValidationViewModel, disposables);
		});
		btn_Ok.BindCommand(ViewModel.OkCommand).DisposeWith(disposables);
		btn_Cancel.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
		btnClose.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
	}
}
