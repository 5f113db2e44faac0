/*
 * Lays out a 537-pixel-wide options panel for a cash flow report and connects its sections to the
 * view model each time the view is activated. InitializeComponent builds four Top-docked sections.
 * OnWhenActivated passes the view model, or its DateRange for the period section, to each section
 * together with the CompositeDisposable it receives.
 */
using ReactiveUI;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

public partial class CashFlowView
    : CashFlowViewBase, IViewFor<CashFlowViewModel>
{
    public CashFlowView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws ArgumentNullException if activation happens before a ViewModel is set, because
        // every Assign and Bind call below uses it.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        cashFlowControl.AssignCashFlow(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    #region Implementation
    #region IDisposable implementation

    protected override void Dispose(bool disposing)
    {
        // components stays null unless something assigns a container, so the null check keeps
        // Dispose from failing in that case.
        if (disposing && (components is not null))
            components.Dispose();

        base.Dispose(disposing);
    }

    #endregion IDisposable implementation

    #region IInitializeComponent implementation

    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// With DockStyle.Top the last control added sits highest, so the sections are added in reverse
    /// of their on-screen order: period at 0, cash flow at 312, header and footer at 444, other
    /// options at 644. Their heights, 312+132+200+88, add up to the view's 732.
    /// </summary>
    private void InitializeComponent()
    {
        dateRangeControl = new();
        titleOptionsControl = new();
        baseOptionsControl = new();
        withFrames = new();
        printCurrentDate = new();
        cashFlowControl = new();
        ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cashFlowControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // dateRangeControl
        // 
        dateRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        dateRangeControl.Appearance.Options.UseBackColor = true;
        dateRangeControl.AutoSize = true;
        dateRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        dateRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        dateRangeControl.Location = new System.Drawing.Point(0, 0);
        dateRangeControl.Name = "dateRangeControl";
        dateRangeControl.PaddingBottom = 20;
        dateRangeControl.PaddingSpace = 12;
        dateRangeControl.PaddingTop = 16;
        dateRangeControl.SelectionStyle = DateRangeControl.DateRangeSelectionStyle.WithFYAndPY;
        dateRangeControl.Size = new System.Drawing.Size(537, 312);
        dateRangeControl.SubTitle = "Subtitle";
        dateRangeControl.TabIndex = 0;
        dateRangeControl.Title = "Period";
        dateRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        //
        // titleOptionsControl
        //
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 444);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 2;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 644);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.Size = new System.Drawing.Size(537, 88);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 3;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Size = new System.Drawing.Size(268, 32);
        withFrames.TabIndex = 0;
        //
        // printCurrentDate
        // 
        printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Size = new System.Drawing.Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // cashFlowControl
        // 
        cashFlowControl.Appearance.BackColor = System.Drawing.Color.White;
        cashFlowControl.Appearance.Options.UseBackColor = true;
        cashFlowControl.AutoSize = true;
        cashFlowControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        cashFlowControl.Dock = System.Windows.Forms.DockStyle.Top;
        cashFlowControl.Location = new System.Drawing.Point(0, 312);
        cashFlowControl.Name = "cashFlowControl";
        cashFlowControl.PaddingBottom = 20;
        cashFlowControl.PaddingSpace = 12;
        cashFlowControl.PaddingTop = 16;
        cashFlowControl.Size = new System.Drawing.Size(537, 132);
        cashFlowControl.SubTitle = "Partner";
        cashFlowControl.TabIndex = 1;
        cashFlowControl.Title = "Cash flow";
        cashFlowControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // CashFlowView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(cashFlowControl);
        Controls.Add(dateRangeControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "CashFlowView";
        Size = new System.Drawing.Size(537, 732);
        ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)cashFlowControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    // Individual controls initialization
    private SectionDateRangeControl dateRangeControl;
    private TitleOptionsControl titleOptionsControl;
    private BaseOptionsControl baseOptionsControl;
    /// <summary>
    /// withFrames and printCurrentDate share one row inside baseOptionsControl, at x 0 and x 268,
    /// each 268 wide.
    /// </summary>
    private OptionCheckEdit withFrames;
    private OptionCheckEdit printCurrentDate;
    private CashFlowControl cashFlowControl;

    #endregion IInitializeComponent implementation
    #endregion Implementation
}
