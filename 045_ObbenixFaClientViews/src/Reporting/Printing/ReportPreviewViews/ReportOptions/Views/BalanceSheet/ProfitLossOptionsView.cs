/*
 * Builds a fixed-width (537 px) panel of options for a profit and loss report: a period picker,
 * chart-of-accounts selection, header and footer titles, a block of nine option check boxes and
 * group-title settings. The constructor creates and lays out every control once. Nothing is bound
 * to data until the view is activated. On activation, each section control is bound to the view
 * model and registers its bindings in the activation's disposables, so they are released with it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.BalanceSheet;

/// <summary>
/// View for configuring profit and loss statement report options.
/// Provides controls for date range selection, CoA options, titles, and presentation settings.
/// </summary>
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable", Justification = "Controls are added to container and properly disposed via Dispose() override")]
public class ProfitLossOptionsView : ProfitLossOptionsViewBase
{
    /// <summary>
    /// Required designer container for the view's components.
    /// </summary>
    private IContainer? components;
    /// <summary>
    /// Sections stack from top to bottom as date range, chart of accounts, titles, base options and
    /// group titles. With Dock Top, the control added to Controls last sits highest, which is why
    /// InitializeComponent adds them in reverse. Their heights add up as 312+274+200+229+240 =
    /// 1255, the view's height.
    /// </summary>
    private SectionDateRangeControl dateRangeControl;
    private CoaSelectionControl coaSelectionControl;
    private CoaGroupHeaderControl coaGroupHeaderControl;
    private TitleOptionsControl titleOptionsControl;
    private BaseOptionsControl baseOptionsControl;
    /// <summary>
    /// All nine check boxes start unchecked and are 268 by 32 px, placed in two columns by their
    /// Location values.
    /// </summary>
    private OptionCheckEdit withFrames;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit inclInvisibleItem;
    private OptionCheckEdit includeInactive;
    private OptionCheckEdit inclZeroGroup;
    private OptionCheckEdit inclZeroCounterResult;
    private OptionCheckEdit inclZeroAccount;
    private OptionCheckEdit inclEmptyItem;
    /// <summary>
    /// These option boxes are hosted inside baseOptionsControl's panel, and each one's Option value
    /// picks the setting it toggles: the option named as the field.
    /// </summary>
    private OptionCheckEdit showAccountCode;
    /// <summary>
    /// Initializes a new instance of the ProfitLossOptionsView class.
    /// </summary>
    public ProfitLossOptionsView()
    {
        // This must run before activation, because OnWhenActivated dereferences these fields
        // without null checks. MemberNotNull tells the compiler that the fields are set
        // afterwards.
        InitializeComponent();
    }
    /// <summary>
    /// Configures the profit and loss options view when activated.
    /// Binds the option controls to the view model.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws before any binding is made, so a view without a view model is never left partly
        // bound.
        ArgumentNullException.ThrowIfNull(ViewModel);
        // The date range section receives only the DateRange part of the view model, while the
        // other sections take the whole view model.
        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        // The base activation runs only after every section binding has been registered.
        base.OnWhenActivated(disposables);
    }
    /// <summary>
    /// Disposes of resources used by the view.
    /// </summary>
    /// <param name="disposing">True to disposing managed resources; false to release only unmanaged.</param>
    protected override void Dispose(bool disposing)
    {
        // components is not assigned in InitializeComponent, so it stays null unless set
        // elsewhere, and the check skips it then.
        if (disposing && (components != null))
            components.Dispose();

        // Runs in both cases. Disposing the base control also disposes the child controls held in
        // Controls.
        base.Dispose(disposing);
    }
    /// <summary>
    /// Required method for Designer support - do not modify.
    /// </summary>
    [MemberNotNull(nameof(dateRangeControl))]
    [MemberNotNull(nameof(coaSelectionControl))]
    [MemberNotNull(nameof(coaGroupHeaderControl))]
    [MemberNotNull(nameof(titleOptionsControl))]
    [MemberNotNull(nameof(baseOptionsControl))]
    [MemberNotNull(nameof(withFrames))]
    [MemberNotNull(nameof(printCurrentDate))]
    [MemberNotNull(nameof(inclInvisibleItem))]
    [MemberNotNull(nameof(includeInactive))]
    [MemberNotNull(nameof(inclZeroGroup))]
    [MemberNotNull(nameof(inclZeroCounterResult))]
    [MemberNotNull(nameof(inclZeroAccount))]
    [MemberNotNull(nameof(inclEmptyItem))]
    [MemberNotNull(nameof(showAccountCode))]
    private void InitializeComponent()
    {
        this.dateRangeControl = new SectionDateRangeControl();
        this.coaSelectionControl = new CoaSelectionControl();
        this.coaGroupHeaderControl = new CoaGroupHeaderControl();
        this.titleOptionsControl = new TitleOptionsControl();
        this.baseOptionsControl = new BaseOptionsControl();
        this.withFrames = new OptionCheckEdit();
        this.printCurrentDate = new OptionCheckEdit();
        this.inclInvisibleItem = new OptionCheckEdit();
        this.includeInactive = new OptionCheckEdit();
        this.inclZeroGroup = new OptionCheckEdit();
        this.inclZeroCounterResult = new OptionCheckEdit();
        this.inclZeroAccount = new OptionCheckEdit();
        this.inclEmptyItem = new OptionCheckEdit();
        this.showAccountCode = new OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.coaGroupHeaderControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroGroup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroCounterResult)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroAccount)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclEmptyItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showAccountCode)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // dateRangeControl
        // 
        this.dateRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        this.dateRangeControl.Appearance.Options.UseBackColor = true;
        this.dateRangeControl.AutoSize = true;
        this.dateRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.dateRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.dateRangeControl.Location = new System.Drawing.Point(0, 0);
        this.dateRangeControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.dateRangeControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.dateRangeControl.Name = "dateRangeControl";
        this.dateRangeControl.PaddingBottom = 20;
        this.dateRangeControl.PaddingSpace = 12;
        this.dateRangeControl.PaddingTop = 16;
        this.dateRangeControl.SelectionStyle = DateRangeControl.DateRangeSelectionStyle.WithFYAndPY;
        this.dateRangeControl.Size = new System.Drawing.Size(537, 312);
        this.dateRangeControl.SubTitle = "Subtitle";
        this.dateRangeControl.TabIndex = 0;
        this.dateRangeControl.Title = "Period";
        this.dateRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // coaSelectionControl
        // 
        this.coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        this.coaSelectionControl.Appearance.Options.UseBackColor = true;
        this.coaSelectionControl.AutoSize = true;
        this.coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.coaSelectionControl.Location = new System.Drawing.Point(0, 312);
        this.coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.coaSelectionControl.Name = "coaSelectionControl";
        this.coaSelectionControl.PaddingBottom = 20;
        this.coaSelectionControl.PaddingSpace = 12;
        this.coaSelectionControl.PaddingTop = 16;
        this.coaSelectionControl.SelectionStyle = CoaSelectionControl.CoaSelectionStyle.All;
        this.coaSelectionControl.Size = new System.Drawing.Size(537, 274);
        this.coaSelectionControl.SubTitle = "Subtitle";
        this.coaSelectionControl.TabIndex = 1;
        this.coaSelectionControl.Title = "Chart of accounts settings";
        this.coaSelectionControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // coaGroupHeaderControl
        // 
        this.coaGroupHeaderControl.Appearance.BackColor = System.Drawing.Color.White;
        this.coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
        this.coaGroupHeaderControl.AutoSize = true;
        this.coaGroupHeaderControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.coaGroupHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.coaGroupHeaderControl.IncludesStyle = CoaGroupHeaderControl.VisibilityStyle.All;
        this.coaGroupHeaderControl.Location = new System.Drawing.Point(0, 1015);
        this.coaGroupHeaderControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.coaGroupHeaderControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.coaGroupHeaderControl.Name = "coaGroupHeaderControl";
        this.coaGroupHeaderControl.PaddingBottom = 0;
        this.coaGroupHeaderControl.PaddingSpace = 12;
        this.coaGroupHeaderControl.PaddingTop = 16;
        this.coaGroupHeaderControl.Size = new System.Drawing.Size(537, 240);
        this.coaGroupHeaderControl.SubTitle = "Subtitle";
        this.coaGroupHeaderControl.TabIndex = 4;
        this.coaGroupHeaderControl.Title = "Group Titles";
        this.coaGroupHeaderControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 586);
        this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.Name = "titleOptionsControl";
        this.titleOptionsControl.PaddingBottom = 20;
        this.titleOptionsControl.PaddingSpace = 12;
        this.titleOptionsControl.PaddingTop = 16;
        this.titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        this.titleOptionsControl.SubTitle = "Subtitle";
        this.titleOptionsControl.TabIndex = 2;
        this.titleOptionsControl.Title = "Header and footer";
        this.titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 786);
        this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 13;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.inclInvisibleItem);
        this.baseOptionsControl.PanelControls.Add(this.includeInactive);
        this.baseOptionsControl.PanelControls.Add(this.inclZeroGroup);
        this.baseOptionsControl.PanelControls.Add(this.inclZeroCounterResult);
        this.baseOptionsControl.PanelControls.Add(this.inclZeroAccount);
        this.baseOptionsControl.PanelControls.Add(this.inclEmptyItem);
        this.baseOptionsControl.PanelControls.Add(this.showAccountCode);
        this.baseOptionsControl.Size = new System.Drawing.Size(537, 229);
        this.baseOptionsControl.SubTitle = "Subtitle";
        this.baseOptionsControl.TabIndex = 3;
        this.baseOptionsControl.Title = "Other report options";
        this.baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        this.withFrames.BorderStyle = BorderStyles.NoBorder;
        this.withFrames.Checked = false;
        this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        this.withFrames.Location = new System.Drawing.Point(0, 0);
        this.withFrames.Name = "withFrames";
        this.withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        this.withFrames.Size = new System.Drawing.Size(268, 32);
        this.withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        this.printCurrentDate.BorderStyle = BorderStyles.NoBorder;
        this.printCurrentDate.Checked = false;
        this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
        this.printCurrentDate.Name = "printCurrentDate";
        this.printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
        this.printCurrentDate.TabIndex = 1;
        // 
        // inclInvisibleItem
        // 
        this.inclInvisibleItem.BorderStyle = BorderStyles.NoBorder;
        this.inclInvisibleItem.Checked = false;
        this.inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
        this.inclInvisibleItem.Name = "inclInvisibleItem";
        this.inclInvisibleItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvisibleItem;
        this.inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
        this.inclInvisibleItem.TabIndex = 2;
        // 
        // includeInactive
        // 
        this.includeInactive.BorderStyle = BorderStyles.NoBorder;
        this.includeInactive.Checked = false;
        this.includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
        this.includeInactive.Location = new System.Drawing.Point(268, 32);
        this.includeInactive.Name = "includeInactive";
        this.includeInactive.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
        this.includeInactive.Size = new System.Drawing.Size(268, 32);
        this.includeInactive.TabIndex = 3;
        // 
        // inclZeroGroup
        // 
        this.inclZeroGroup.BorderStyle = BorderStyles.NoBorder;
        this.inclZeroGroup.Checked = false;
        this.inclZeroGroup.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclZeroGroup.Location = new System.Drawing.Point(0, 64);
        this.inclZeroGroup.Name = "inclZeroGroup";
        this.inclZeroGroup.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroGroup;
        this.inclZeroGroup.Size = new System.Drawing.Size(268, 32);
        this.inclZeroGroup.TabIndex = 4;
        // 
        // inclZeroCounterResult
        // 
        this.inclZeroCounterResult.BorderStyle = BorderStyles.NoBorder;
        this.inclZeroCounterResult.Checked = false;
        this.inclZeroCounterResult.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclZeroCounterResult.Location = new System.Drawing.Point(268, 64);
        this.inclZeroCounterResult.Name = "inclZeroCounterResult";
        this.inclZeroCounterResult.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroCounterResult;
        this.inclZeroCounterResult.Size = new System.Drawing.Size(268, 32);
        this.inclZeroCounterResult.TabIndex = 5;
        // 
        // inclZeroAccount
        // 
        this.inclZeroAccount.BorderStyle = BorderStyles.NoBorder;
        this.inclZeroAccount.Checked = false;
        this.inclZeroAccount.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclZeroAccount.Location = new System.Drawing.Point(0, 96);
        this.inclZeroAccount.Name = "inclZeroAccount";
        this.inclZeroAccount.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroAccount;
        this.inclZeroAccount.Size = new System.Drawing.Size(268, 32);
        this.inclZeroAccount.TabIndex = 6;
        // 
        // inclEmptyItem
        // 
        this.inclEmptyItem.BorderStyle = BorderStyles.NoBorder;
        this.inclEmptyItem.Checked = false;
        this.inclEmptyItem.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclEmptyItem.Location = new System.Drawing.Point(268, 96);
        this.inclEmptyItem.Name = "inclEmptyItem";
        this.inclEmptyItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclEmptyItem;
        this.inclEmptyItem.Size = new System.Drawing.Size(268, 32);
        this.inclEmptyItem.TabIndex = 7;
        // 
        // showAccountCode
        // 
        this.showAccountCode.BorderStyle = BorderStyles.NoBorder;
        this.showAccountCode.Checked = false;
        this.showAccountCode.Dock = System.Windows.Forms.DockStyle.Top;
        this.showAccountCode.Location = new System.Drawing.Point(0, 128);
        this.showAccountCode.Name = "showAccountCode";
        this.showAccountCode.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountCode;
        this.showAccountCode.Size = new System.Drawing.Size(268, 32);
        this.showAccountCode.TabIndex = 8;
        // 
        // ProfitLossOptionsView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.coaGroupHeaderControl);
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.Controls.Add(this.coaSelectionControl);
        this.Controls.Add(this.dateRangeControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "ProfitLossOptionsView";
        this.Size = new System.Drawing.Size(537, 1255);
        ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.coaGroupHeaderControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroGroup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroCounterResult)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroAccount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclEmptyItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showAccountCode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
