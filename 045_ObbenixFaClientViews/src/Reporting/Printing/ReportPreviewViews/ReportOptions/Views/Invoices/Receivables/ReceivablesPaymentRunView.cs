/*
 * Builds the option panels for the receivables payment run report: a payment run picker, a header
 * and footer section, and a section of check options, each 537 pixels wide. On activation, each
 * section is bound to the view model, and its subscriptions are registered in the activation's
 * disposables. The sections dock to the top and are added in reverse order, so the payment run
 * picker sits at y=0, the header and footer at 132 and the options at 332. This gives a height of
 * 132+200+120 = 452.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

public class ReceivablesPaymentRunView : ReceivablesPaymentRunViewBase, IViewFor<ReceivablesPaymentRunViewModel>
{
	#region Constructor and Fields

	#region Components

	private IContainer components;

	private BaseOptionsControl baseOptionsControl;
	private TitleOptionsControl titleOptionsControl;
	private PaymentRunButtonEditControl paymentRunControl;
	/// <summary>
	/// The four check options sit two per row, each 268 wide: withFrames and printCurrentDate at
	/// y=0, showRecap and newPagePerPaymentRun at y=32.
	/// </summary>
	private OptionCheckEdit withFrames;
	private OptionCheckEdit printCurrentDate;
	private OptionCheckEdit showRecap;
	private OptionCheckEdit newPagePerPaymentRun;

	#endregion

	#region Constructors

	public ReceivablesPaymentRunView()
	{
		InitializeComponent();
	}

	#endregion


	#endregion

	#region Methods

	protected override void OnWhenActivated(CompositeDisposable disposables)
	{
		// Every binding below reads the view model, so a missing one fails here with
		// ArgumentNullException.
		ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

		baseOptionsControl.Bind(vm, disposables);
		titleOptionsControl.Bind(ViewModel, disposables);
		// The picker is bound to the view model's PaymentRunWindowViewModel, not to the report
		// view model itself.
		paymentRunControl.AssignPaymentRun(ViewModel.PaymentRunWindowViewModel, disposables);

		base.OnWhenActivated(disposables);
	}

	/// <summary>
	/// 	Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">
	/// 	true if managed resources should be disposed; otherwise, false.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		// The component container is released only on an explicit Dispose, not when disposing is
		// false.
		if (disposing && (components != null))
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Methods - Private

	#region Form Designer Methods

	/// <summary>
	/// 	Required method for Designer support - do not modify
	/// 	the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.baseOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl();
        this.titleOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl();
        this.paymentRunControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.PaymentRunButtonEditControl();
        this.withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.showRecap = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.newPagePerPaymentRun = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.paymentRunControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showRecap)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.newPagePerPaymentRun)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // baseOptionsControl
        // 
        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 332);
        this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 0;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.showRecap);
        this.baseOptionsControl.PanelControls.Add(this.newPagePerPaymentRun);
        this.baseOptionsControl.Size = new System.Drawing.Size(537, 120);
        this.baseOptionsControl.SubTitle = "Subtitle";
        this.baseOptionsControl.TabIndex = 2;
        this.baseOptionsControl.Title = "Other report options";
        this.baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 132);
        this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.Name = "titleOptionsControl";
        this.titleOptionsControl.PaddingBottom = 20;
        this.titleOptionsControl.PaddingSpace = 12;
        this.titleOptionsControl.PaddingTop = 16;
        this.titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        this.titleOptionsControl.SubTitle = "Subtitle";
        this.titleOptionsControl.TabIndex = 1;
        this.titleOptionsControl.Title = "Header and footer";
        this.titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // paymentRunControl
        // 
        this.paymentRunControl.Appearance.BackColor = System.Drawing.Color.White;
        this.paymentRunControl.Appearance.Options.UseBackColor = true;
        this.paymentRunControl.AutoSize = true;
        this.paymentRunControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.paymentRunControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.paymentRunControl.Location = new System.Drawing.Point(0, 0);
        this.paymentRunControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.paymentRunControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.paymentRunControl.Name = "paymentRunControl";
        this.paymentRunControl.PaddingBottom = 20;
        this.paymentRunControl.PaddingSpace = 12;
        this.paymentRunControl.PaddingTop = 16;
        this.paymentRunControl.Size = new System.Drawing.Size(537, 132);
        this.paymentRunControl.SubTitle = "Payment run";
        this.paymentRunControl.TabIndex = 0;
        this.paymentRunControl.Title = "Payment run";
        this.paymentRunControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.withFrames.Checked = false;
        this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        this.withFrames.Location = new System.Drawing.Point(0, 0);
        this.withFrames.Name = "withFrames";
        this.withFrames.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        this.withFrames.Size = new System.Drawing.Size(268, 32);
        this.withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.printCurrentDate.Checked = false;
        this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
        this.printCurrentDate.Name = "printCurrentDate";
        this.printCurrentDate.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
        this.printCurrentDate.TabIndex = 1;
        // 
        // showRecap
        // 
        this.showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.showRecap.Checked = false;
        this.showRecap.Dock = System.Windows.Forms.DockStyle.Top;
        this.showRecap.Location = new System.Drawing.Point(0, 32);
        this.showRecap.Name = "showRecap";
        this.showRecap.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
        this.showRecap.Size = new System.Drawing.Size(268, 32);
        this.showRecap.TabIndex = 2;
        // 
        // newPagePerPaymentRun
        // 
        this.newPagePerPaymentRun.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.newPagePerPaymentRun.Checked = false;
        this.newPagePerPaymentRun.Dock = System.Windows.Forms.DockStyle.Top;
        this.newPagePerPaymentRun.Location = new System.Drawing.Point(268, 32);
        this.newPagePerPaymentRun.Name = "newPagePerPaymentRun";
        this.newPagePerPaymentRun.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerPaymentRun;
        this.newPagePerPaymentRun.Size = new System.Drawing.Size(268, 32);
        this.newPagePerPaymentRun.TabIndex = 3;
        // 
        // ReceivablesPaymentRunView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.Controls.Add(this.paymentRunControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "ReceivablesPaymentRunView";
        this.Size = new System.Drawing.Size(537, 452);
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.paymentRunControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showRecap)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.newPagePerPaymentRun)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

	}

	#endregion

	#endregion

	#endregion
}
