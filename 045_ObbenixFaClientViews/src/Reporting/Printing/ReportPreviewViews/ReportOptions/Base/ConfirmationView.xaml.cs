/*
 * Shows a title and message taken from a ConfirmationViewModel and routes the OK, Cancel and close
 * buttons to its commands. Every binding is made on activation and tied to that activation's
 * disposables, so it is released on deactivation.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Views.Common;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Base;

public partial class ConfirmationView :
	DevExpress.XtraEditors.XtraUserControl,
	ReactiveUI.IViewFor<ConfirmationViewModel>
{
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ConfirmationViewModel ViewModel { get; set; }

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	object ReactiveUI.IViewFor.ViewModel
	{
		get => ViewModel;
		// A value of another type becomes null here instead of throwing; the failure then surfaces
		// at activation.
		set => ViewModel = value as ConfirmationViewModel;
	}

	public ConfirmationView()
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
		lbl_Title.Bind(ViewModel, "Text", "Title", disposables);
		lbl_Text.Bind(ViewModel, "Text", "Text", disposables);
		btn_Ok.BindCommand(ViewModel.OkCommand).DisposeWith(disposables);
		btn_Cancel.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
		// The close button reuses CancelCommand, so dismissing behaves like Cancel.
		btnClose.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
	}
}
