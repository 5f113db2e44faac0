/*
 * A date range picker view bound to a CustomDateRangeViewModel through ReactiveUI activation. On
 * each activation it copies the view model's dates into two date editors, clamps both editors to
 * MinDate and MaxDate, and pushes editor changes back as DateOnly values. It also subscribes to
 * the range validation: the result enables or disables Apply and shows or hides a red error label.
 * The panel and the control grow by the label's height while the error shows. Deactivation
 * detaches every handler, disposes both subscriptions and undoes any height change. Apply re-reads
 * both editors, notifies the view model and raises ApplyClicked; Cancel notifies and raises
 * CancelClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public class CustomDateRangeControl : DevExpress.XtraEditors.XtraUserControl, ISupportInitialize, IViewFor<CustomDateRangeViewModel>
{
	private LabelControl lblTitle;
	private Panel panelDates;
	private LabelControl lbl_From;
	private ObbenixDateEdit dateFrom;
	private LabelControl lbl_To;
	private Panel panelBottom;
	private ObbenixSimpleButton btn_Apply;
	private ObbenixSimpleButton btn_Cancel;
	private ObbenixDateEdit dateTo;
	private LabelControl lblError;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public CustomDateRangeViewModel ViewModel { get; set; }
	
	object IViewFor.ViewModel
	{
		get => ViewModel;
		set => ViewModel = value as CustomDateRangeViewModel;
	}

	public event EventHandler ApplyClicked;
	public event EventHandler CancelClicked;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public DateTime DateFrom
	{
		get => this.dateFrom.DateTime;
		set => this.dateFrom.DateTime = value;
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public DateTime DateTo
	{
		get => this.dateTo.DateTime;
		set => this.dateTo.DateTime = value;
	}

	public CustomDateRangeControl()
	{
		InitializeComponent();

		this.WhenActivated(disposables =>
		{
			// With no view model at activation, no buttons, editors or subscriptions are wired for
			// that activation.
			if (this.ViewModel == null)
				return;

			// Dates become midnight DateTimes; the time part is later dropped again by
			// DateOnly.FromDateTime. These assignments run before the change handlers are
			// attached, so they do not write back.
			this.dateFrom.DateTime = ViewModel.DateFrom.ToDateTime(TimeOnly.MinValue);
			this.dateTo.DateTime = ViewModel.DateTo.ToDateTime(TimeOnly.MinValue);
			
			DateTime minDate = ViewModel.MinDate.ToDateTime(TimeOnly.MinValue);
			DateTime maxDate = ViewModel.MaxDate.ToDateTime(TimeOnly.MinValue);
			
			this.dateTo.Properties.MinValue = minDate;
			this.dateTo.Properties.MaxValue = maxDate;
			this.dateFrom.Properties.MinValue = minDate;
			this.dateFrom.Properties.MaxValue = maxDate;

			btn_Apply.Click += OnApplyClick;
			btn_Cancel.Click += OnCancelClick;

			ViewModel.DateRangeValidation?.EnsureValidationSubscribed();

			// The same handler is hooked to both EditValueChanged and DateTimeChanged. If both
			// fire for one edit, the same date is simply assigned twice.
			EventHandler onDateFromChanged = (_, _) =>
			{
				if (ViewModel == null)
					return;

				ViewModel.DateFrom = DateOnly.FromDateTime(this.dateFrom.DateTime);
			};
			EventHandler onDateToChanged = (_, _) =>
			{
				if (ViewModel == null)
					return;

				ViewModel.DateTo = DateOnly.FromDateTime(this.dateTo.DateTime);
			};

			dateFrom.EditValueChanged += onDateFromChanged;
			dateTo.EditValueChanged += onDateToChanged;
			this.dateFrom.DateTimeChanged += onDateFromChanged;
			this.dateTo.DateTimeChanged += onDateToChanged;

			// WhenAnyValue emits the current IsValid at once, so Apply starts in the right state.
			// ObserveOn moves updates onto the UI thread before the button is touched.
			IDisposable? applySub = this.ViewModel
				.WhenAnyValue(vm => vm.DateRangeValidation.IsValid)
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(valid => this.btn_Apply.Enabled = valid);

			// This state is captured per activation, so height grows at most once while invalid.
			// For example, a 200-pixel panel with a 17-pixel label becomes 217 and returns to 200
			// when valid.
			int? originalPanelHeight = null;
			bool isHeightIncreased = false;
			IDisposable? errorSub = this.ViewModel.DateRangeValidation
			                               .WhenAnyValue(x => x.IsValid, x => x.ErrorMessage)
			                               .ObserveOn(RxApp.MainThreadScheduler)
			                               .Subscribe(t =>
			{
				bool isValid = t.Item1;
				string error = t.Item2;
				this.lblError.Text = isValid ? string.Empty : error;
				bool shouldShow = !isValid;
				this.lblError.Visible = shouldShow;

				if (shouldShow && !isHeightIncreased)
				{
					if (!originalPanelHeight.HasValue)
						originalPanelHeight = this.panelDates.Height;
					
					// Get the actual height of the error label
					int errorLabelHeight = this.lblError.Height;
					
					this.panelDates.Height += errorLabelHeight;
					this.Height += errorLabelHeight;
					
					isHeightIncreased = true;
				}
				else if (!shouldShow && isHeightIncreased)
				{
					if (originalPanelHeight.HasValue)
					{
						int errorLabelHeight = this.lblError.Height;

						this.panelDates.Height = originalPanelHeight.Value;
						this.Height -= errorLabelHeight;
					}
					isHeightIncreased = false;
				}
			});

			disposables.Add(System.Reactive.Disposables.Disposable.Create(() =>
			{
				this.btn_Apply.Click -= OnApplyClick;
				this.btn_Cancel.Click -= OnCancelClick;

				dateFrom.EditValueChanged -= onDateFromChanged;
				dateTo.EditValueChanged -= onDateToChanged;
				this.dateFrom.DateTimeChanged -= onDateFromChanged;
				this.dateTo.DateTimeChanged -= onDateToChanged;

				applySub?.Dispose();
				errorSub?.Dispose();

				// Restoring here leaves the control at its original size for the next activation
				// even if it deactivates while an error shows.
				if (isHeightIncreased && originalPanelHeight.HasValue)
				{
					// Get the actual height of the error label
					int errorLabelHeight = this.lblError.Height;
					
					this.panelDates.Height = originalPanelHeight.Value;
					this.Height -= errorLabelHeight;
				}
			}));
		});
	}

	/// <summary>
	/// Layout is suspended between BeginInit and EndInit, and EndInit resumes it with a pending
	/// layout performed.
	/// </summary>
	public void BeginInit()
	{
		SuspendLayout();
	}

	public void EndInit()
	{
		ResumeLayout(true);
	}

	#region Private Methods
	private void OnApplyClick(object sender, EventArgs e)
	{
		if (ViewModel == null)
			return;

		// Apply does nothing while validation reports invalid; a null DateRangeValidation does not
		// match the pattern and does not block it.
		if (ViewModel.DateRangeValidation is { IsValid: false })
			return;

		// Both dates are copied again before NotifyApply so the view model holds the editors'
		// current values even if no change event fired.
		ViewModel.DateFrom = DateOnly.FromDateTime(this.dateFrom.DateTime);
		ViewModel.DateTo = DateOnly.FromDateTime(this.dateTo.DateTime);
		ViewModel.NotifyApply();

		ApplyClicked?.Invoke(this, EventArgs.Empty);
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
		ViewModel?.NotifyCancel();
		CancelClicked?.Invoke(this, EventArgs.Empty);
	}

	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(CustomDateRangeControl));
		this.lblTitle = new LabelControl();
		this.panelDates = new Panel();
		this.lblError = new LabelControl();
		this.panelBottom = new Panel();
		this.btn_Apply = new ObbenixSimpleButton();
		this.btn_Cancel = new ObbenixSimpleButton();
		this.dateTo = new ObbenixDateEdit();
		this.lbl_From = new LabelControl();
		this.lbl_To = new LabelControl();
		this.dateFrom = new ObbenixDateEdit();
		this.panelDates.SuspendLayout();
		this.panelBottom.SuspendLayout();
		((ISupportInitialize)this.dateTo.Properties).BeginInit();
		((ISupportInitialize)this.dateTo.Properties.CalendarTimeProperties).BeginInit();
		((ISupportInitialize)this.dateFrom.Properties).BeginInit();
		((ISupportInitialize)this.dateFrom.Properties.CalendarTimeProperties).BeginInit();
		this.SuspendLayout();
		// 
		// lblTitle
		// 
		this.lblTitle.Appearance.Font = (Font)resources.GetObject("lblTitle.Appearance.Font");
		this.lblTitle.Appearance.Options.UseFont = true;
		resources.ApplyResources(this.lblTitle, "lblTitle");
		this.lblTitle.Name = "lblTitle";
		// 
		// panelDates
		// 
		resources.ApplyResources(this.panelDates, "panelDates");
		this.panelDates.Controls.Add(this.lblError);
		this.panelDates.Controls.Add(this.panelBottom);
		this.panelDates.Controls.Add(this.lblTitle);
		this.panelDates.Controls.Add(this.dateTo);
		this.panelDates.Controls.Add(this.lbl_From);
		this.panelDates.Controls.Add(this.lbl_To);
		this.panelDates.Controls.Add(this.dateFrom);
		this.panelDates.Name = "panelDates";
		// 
		// lblError
		// 
		this.lblError.Appearance.Font = (Font)resources.GetObject("lblError.Appearance.Font");
		this.lblError.Appearance.ForeColor = Color.Red;
		this.lblError.Appearance.Options.UseFont = true;
		this.lblError.Appearance.Options.UseForeColor = true;
		resources.ApplyResources(this.lblError, "lblError");
		this.lblError.Name = "lblError";
		// 
		// panelBottom
		// 
		this.panelBottom.Controls.Add(this.btn_Apply);
		this.panelBottom.Controls.Add(this.btn_Cancel);
		resources.ApplyResources(this.panelBottom, "panelBottom");
		this.panelBottom.Name = "panelBottom";
		// 
		// btn_Apply
		// 
		resources.ApplyResources(this.btn_Apply, "btn_Apply");
		this.btn_Apply.Appearance.BackColor = AppColors.BrandBackground.Color;
		this.btn_Apply.Appearance.Font = (Font)resources.GetObject("btn_Apply.Appearance.Font");
		this.btn_Apply.Appearance.Options.UseBackColor = true;
		this.btn_Apply.Appearance.Options.UseFont = true;
		this.btn_Apply.DialogResult = DialogResult.OK;
		this.btn_Apply.Name = "btn_Apply";
		this.btn_Apply.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		this.btn_Apply.TabStop = false;
		// 
		// btn_Cancel
		// 
		resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
		this.btn_Cancel.Appearance.Font = (Font)resources.GetObject("btn_Cancel.Appearance.Font");
		this.btn_Cancel.Appearance.Options.UseFont = true;
		this.btn_Cancel.DialogResult = DialogResult.Cancel;
		this.btn_Cancel.Name = "btn_Cancel";
		this.btn_Cancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		this.btn_Cancel.TabStop = false;
		// 
		// dateTo
		// 
		resources.ApplyResources(this.dateTo, "dateTo");
		this.dateTo.Name = "dateTo";
		this.dateTo.Properties.Appearance.Font = (Font)resources.GetObject("dateTo.Properties.Appearance.Font");
		this.dateTo.Properties.Appearance.Options.UseFont = true;
		this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateTo.Properties.Buttons")) });
		this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateTo.Properties.CalendarTimeProperties.Buttons")) });
		this.dateTo.Properties.MaskSettings.Set("mask", "d");
		this.dateTo.Properties.MaskSettings.Set("useAdvancingCaret", true);
		// 
		// lbl_From
		// 
		this.lbl_From.Appearance.Font = (Font)resources.GetObject("lbl_From.Appearance.Font");
		this.lbl_From.Appearance.Options.UseFont = true;
		resources.ApplyResources(this.lbl_From, "lbl_From");
		this.lbl_From.Name = "lbl_From";
		// 
		// lbl_To
		// 
		this.lbl_To.Appearance.Font = (Font)resources.GetObject("lbl_To.Appearance.Font");
		this.lbl_To.Appearance.Options.UseFont = true;
		resources.ApplyResources(this.lbl_To, "lbl_To");
		this.lbl_To.Name = "lbl_To";
		// 
		// dateFrom
		// 
		resources.ApplyResources(this.dateFrom, "dateFrom");
		this.dateFrom.Name = "dateFrom";
		this.dateFrom.Properties.Appearance.Font = (Font)resources.GetObject("dateFrom.Properties.Appearance.Font");
		this.dateFrom.Properties.Appearance.Options.UseFont = true;
		this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateFrom.Properties.Buttons")) });
		this.dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateFrom.Properties.CalendarTimeProperties.Buttons")) });
		this.dateFrom.Properties.MaskSettings.Set("mask", "d");
		this.dateFrom.Properties.MaskSettings.Set("useAdvancingCaret", true);
		// 
		// CustomDateRangeControl
		// 
		this.Appearance.Font = (Font)resources.GetObject("CustomDateRangeControl.Appearance.Font");
		this.Appearance.Options.UseFont = true;
		this.Controls.Add(this.panelDates);
		resources.ApplyResources(this, "$this");
		this.Name = "CustomDateRangeControl";
		this.panelDates.ResumeLayout(false);
		this.panelDates.PerformLayout();
		this.panelBottom.ResumeLayout(false);
		((ISupportInitialize)this.dateTo.Properties.CalendarTimeProperties).EndInit();
		((ISupportInitialize)this.dateTo.Properties).EndInit();
		((ISupportInitialize)this.dateFrom.Properties.CalendarTimeProperties).EndInit();
		((ISupportInitialize)this.dateFrom.Properties).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}
