/*
 * Builds a fixed-width options panel with three period pickers, a chart-of-accounts picker, header
 * and footer options, a grid of option check boxes and group title settings, stacked in one
 * column. The constructor lays out the controls once. Each activation binds them to the view model
 * and registers their subscriptions in the supplied disposables, so the bindings end together.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa;

public class CoaPeriodsView : CoaPeriodsViewBase
{
    #region Controls

    private System.ComponentModel.IContainer components;

    private PeriodSelectionControl periodSelectionControl1;

    private PeriodSelectionControl periodSelectionControl2;

    private PeriodSelectionControl periodSelectionControl3;

    private CoaSelectionControl coaSelectionControl;

    private CoaGroupHeaderControl coaGroupHeaderControl;

    private TitleOptionsControl titleOptionsControl;

    private OptionCheckEdit withFrames;

    private OptionCheckEdit printCurrentDate;

    private OptionCheckEdit inclInvisibleItem;

    private OptionCheckEdit includeInactive;

    private OptionCheckEdit inclZeroGroup;

    private OptionCheckEdit inclZeroCounterResult;

    private OptionCheckEdit inclZeroAccount;

    private OptionCheckEdit inclEmptyItem;

    private OptionCheckEdit showAccountCode;

    private BaseOptionsControl baseOptionsControl;

    #endregion

    public CoaPeriodsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        // Every Bind call below reads the view model, so activation stops here before any control
        // is bound.
        ArgumentNullException.ThrowIfNull(ViewModel);

        this.coaSelectionControl.Bind(ViewModel,disposables);
        this.coaGroupHeaderControl.Bind(ViewModel,disposables);
        this.baseOptionsControl.Bind(ViewModel,disposables);
        this.titleOptionsControl.Bind(ViewModel,disposables);

        // Each period control gets its own view model period, the names of its budget, fiscal year
        // and date fields, and its ordinal, here 1.
        this.periodSelectionControl1.Bind(vm,ViewModel.FirstPeriod,
            "firstBudgetFID","firstFiscalYearFID",
            "dateFrom1","dateUntil1",1,disposables);

        this.periodSelectionControl2.Bind(vm,ViewModel.SecondPeriod,
            "secondBudgetFID","secondFiscalYearFID",
            "dateFrom2","dateUntil2",2,disposables);

        this.periodSelectionControl3.Bind(vm,ViewModel.ThirdPeriod,
            "thirdBudgetFID","thirdFiscalYearFID",
            "dateFrom3","dateUntil3",3,disposables);

        // Base activation runs only after all seven controls are bound.
        base.OnWhenActivated(disposables);
    }

    // Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        // components stays null when the designer adds no container items. The check is skipped on
        // the finalizer path, where disposing is false.
        if(disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Controls are added in reverse order because a Dock Top control added last ends up at the
    /// top, so periodSelectionControl1 shows first. The check boxes form two 268-pixel columns
    /// inside baseOptionsControl.
    /// </summary>
    private void InitializeComponent()
    {
        periodSelectionControl1 = new PeriodSelectionControl();
        periodSelectionControl2 = new PeriodSelectionControl();
        periodSelectionControl3 = new PeriodSelectionControl();
        coaSelectionControl = new CoaSelectionControl();
        titleOptionsControl = new TitleOptionsControl();
        baseOptionsControl = new BaseOptionsControl();
        coaGroupHeaderControl = new CoaGroupHeaderControl();
        withFrames = new OptionCheckEdit();
        printCurrentDate = new OptionCheckEdit();
        inclInvisibleItem = new OptionCheckEdit();
        includeInactive = new OptionCheckEdit();
        inclZeroGroup = new OptionCheckEdit();
        inclZeroCounterResult = new OptionCheckEdit();
        inclZeroAccount = new OptionCheckEdit();
        inclEmptyItem = new OptionCheckEdit();
        showAccountCode = new OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)periodSelectionControl1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)periodSelectionControl2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)periodSelectionControl3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)coaGroupHeaderControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroGroup).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroCounterResult).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroAccount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclEmptyItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)showAccountCode).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // periodSelectionControl1
        // 
        periodSelectionControl1.Appearance.BackColor = System.Drawing.Color.White;
        periodSelectionControl1.Appearance.Options.UseBackColor = true;
        periodSelectionControl1.AutoSize = true;
        periodSelectionControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        periodSelectionControl1.Dock = System.Windows.Forms.DockStyle.Top;
        periodSelectionControl1.Location = new System.Drawing.Point(0, 0);
        periodSelectionControl1.MaximumSize = new System.Drawing.Size(537, 0);
        periodSelectionControl1.MinimumSize = new System.Drawing.Size(537, 0);
        periodSelectionControl1.Name = "periodSelectionControl1";
        periodSelectionControl1.PaddingBottom = 20;
        periodSelectionControl1.PaddingSpace = 12;
        periodSelectionControl1.PaddingTop = 16;
        periodSelectionControl1.Size = new System.Drawing.Size(537, 310);
        periodSelectionControl1.SubTitle = "Subtitle";
        periodSelectionControl1.TabIndex = 0;
        periodSelectionControl1.Title = "Period";
        periodSelectionControl1.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // periodSelectionControl2
        // 
        periodSelectionControl2.Appearance.BackColor = System.Drawing.Color.White;
        periodSelectionControl2.Appearance.Options.UseBackColor = true;
        periodSelectionControl2.AutoSize = true;
        periodSelectionControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        periodSelectionControl2.Dock = System.Windows.Forms.DockStyle.Top;
        periodSelectionControl2.Location = new System.Drawing.Point(0, 310);
        periodSelectionControl2.MaximumSize = new System.Drawing.Size(537, 0);
        periodSelectionControl2.MinimumSize = new System.Drawing.Size(537, 0);
        periodSelectionControl2.Name = "periodSelectionControl2";
        periodSelectionControl2.PaddingBottom = 20;
        periodSelectionControl2.PaddingSpace = 12;
        periodSelectionControl2.PaddingTop = 16;
        periodSelectionControl2.Size = new System.Drawing.Size(537, 310);
        periodSelectionControl2.SubTitle = "Subtitle";
        periodSelectionControl2.TabIndex = 1;
        periodSelectionControl2.Title = "Period";
        periodSelectionControl2.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // periodSelectionControl3
        // 
        periodSelectionControl3.Appearance.BackColor = System.Drawing.Color.White;
        periodSelectionControl3.Appearance.Options.UseBackColor = true;
        periodSelectionControl3.AutoSize = true;
        periodSelectionControl3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        periodSelectionControl3.Dock = System.Windows.Forms.DockStyle.Top;
        periodSelectionControl3.Location = new System.Drawing.Point(0, 620);
        periodSelectionControl3.MaximumSize = new System.Drawing.Size(537, 0);
        periodSelectionControl3.MinimumSize = new System.Drawing.Size(537, 0);
        periodSelectionControl3.Name = "periodSelectionControl3";
        periodSelectionControl3.PaddingBottom = 20;
        periodSelectionControl3.PaddingSpace = 12;
        periodSelectionControl3.PaddingTop = 16;
        periodSelectionControl3.Size = new System.Drawing.Size(537, 310);
        periodSelectionControl3.SubTitle = "Subtitle";
        periodSelectionControl3.TabIndex = 2;
        periodSelectionControl3.Title = "Period";
        periodSelectionControl3.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // coaSelectionControl
        // 
        coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        coaSelectionControl.Appearance.Options.UseBackColor = true;
        coaSelectionControl.AutoSize = true;
        coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaSelectionControl.Location = new System.Drawing.Point(0, 930);
        coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
        coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
        coaSelectionControl.Name = "coaSelectionControl";
        coaSelectionControl.PaddingBottom = 20;
        coaSelectionControl.PaddingSpace = 12;
        coaSelectionControl.PaddingTop = 16;
        coaSelectionControl.SelectionStyle = CoaSelectionControl.CoaSelectionStyle.All;
        coaSelectionControl.Size = new System.Drawing.Size(537, 274);
        coaSelectionControl.SubTitle = "Subtitle";
        coaSelectionControl.TabIndex = 3;
        coaSelectionControl.Title = "Chart of accounts settings";
        coaSelectionControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 1204);
        titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 4;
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
        baseOptionsControl.Location = new System.Drawing.Point(0, 1404);
        baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 13;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(inclInvisibleItem);
        baseOptionsControl.PanelControls.Add(includeInactive);
        baseOptionsControl.PanelControls.Add(inclZeroGroup);
        baseOptionsControl.PanelControls.Add(inclZeroCounterResult);
        baseOptionsControl.PanelControls.Add(inclZeroAccount);
        baseOptionsControl.PanelControls.Add(inclEmptyItem);
        baseOptionsControl.PanelControls.Add(showAccountCode);
        baseOptionsControl.Size = new System.Drawing.Size(537, 229);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 5;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // coaGroupHeaderControl
        // 
        coaGroupHeaderControl.Appearance.BackColor = System.Drawing.Color.White;
        coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
        coaGroupHeaderControl.AutoSize = true;
        coaGroupHeaderControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaGroupHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaGroupHeaderControl.IncludesStyle = CoaGroupHeaderControl.VisibilityStyle.All;
        coaGroupHeaderControl.Location = new System.Drawing.Point(0, 1633);
        coaGroupHeaderControl.MaximumSize = new System.Drawing.Size(537, 0);
        coaGroupHeaderControl.MinimumSize = new System.Drawing.Size(537, 0);
        coaGroupHeaderControl.Name = "coaGroupHeaderControl";
        coaGroupHeaderControl.PaddingBottom = 0;
        coaGroupHeaderControl.PaddingSpace = 12;
        coaGroupHeaderControl.PaddingTop = 16;
        coaGroupHeaderControl.Size = new System.Drawing.Size(537, 240);
        coaGroupHeaderControl.SubTitle = "Subtitle";
        coaGroupHeaderControl.TabIndex = 6;
        coaGroupHeaderControl.Title = "Group Titles";
        coaGroupHeaderControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = CommonOption.withFrames;
        withFrames.Size = new System.Drawing.Size(268, 32);
        withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        printCurrentDate.BorderStyle = BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = CommonOption.printCurrentDate;
        printCurrentDate.Size = new System.Drawing.Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // inclInvisibleItem
        // 
        inclInvisibleItem.BorderStyle = BorderStyles.NoBorder;
        inclInvisibleItem.Checked = false;
        inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
        inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
        inclInvisibleItem.Name = "inclInvisibleItem";
        inclInvisibleItem.Option = CommonOption.inclInvisibleItem;
        inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
        inclInvisibleItem.TabIndex = 2;
        // 
        // includeInactive
        // 
        includeInactive.BorderStyle = BorderStyles.NoBorder;
        includeInactive.Checked = false;
        includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
        includeInactive.Location = new System.Drawing.Point(268, 32);
        includeInactive.Name = "includeInactive";
        includeInactive.Option = CommonOption.includeInactive;
        includeInactive.Size = new System.Drawing.Size(268, 32);
        includeInactive.TabIndex = 3;
        // 
        // inclZeroGroup
        // 
        inclZeroGroup.BorderStyle = BorderStyles.NoBorder;
        inclZeroGroup.Checked = false;
        inclZeroGroup.Dock = System.Windows.Forms.DockStyle.Top;
        inclZeroGroup.Location = new System.Drawing.Point(0, 64);
        inclZeroGroup.Name = "inclZeroGroup";
        inclZeroGroup.Option = CommonOption.inclZeroGroup;
        inclZeroGroup.Size = new System.Drawing.Size(268, 32);
        inclZeroGroup.TabIndex = 4;
        // 
        // inclZeroCounterResult
        // 
        inclZeroCounterResult.BorderStyle = BorderStyles.NoBorder;
        inclZeroCounterResult.Checked = false;
        inclZeroCounterResult.Dock = System.Windows.Forms.DockStyle.Top;
        inclZeroCounterResult.Location = new System.Drawing.Point(268, 64);
        inclZeroCounterResult.Name = "inclZeroCounterResult";
        inclZeroCounterResult.Option = CommonOption.inclZeroCounterResult;
        inclZeroCounterResult.Size = new System.Drawing.Size(268, 32);
        inclZeroCounterResult.TabIndex = 5;
        // 
        // inclZeroAccount
        // 
        inclZeroAccount.BorderStyle = BorderStyles.NoBorder;
        inclZeroAccount.Checked = false;
        inclZeroAccount.Dock = System.Windows.Forms.DockStyle.Top;
        inclZeroAccount.Location = new System.Drawing.Point(0, 96);
        inclZeroAccount.Name = "inclZeroAccount";
        inclZeroAccount.Option = CommonOption.inclZeroAccount;
        inclZeroAccount.Size = new System.Drawing.Size(268, 32);
        inclZeroAccount.TabIndex = 6;
        // 
        // inclEmptyItem
        // 
        inclEmptyItem.BorderStyle = BorderStyles.NoBorder;
        inclEmptyItem.Checked = false;
        inclEmptyItem.Dock = System.Windows.Forms.DockStyle.Top;
        inclEmptyItem.Location = new System.Drawing.Point(268, 96);
        inclEmptyItem.Name = "inclEmptyItem";
        inclEmptyItem.Option = CommonOption.inclEmptyItem;
        inclEmptyItem.Size = new System.Drawing.Size(268, 32);
        inclEmptyItem.TabIndex = 7;
        // 
        // showAccountCode
        // 
        showAccountCode.BorderStyle = BorderStyles.NoBorder;
        showAccountCode.Checked = false;
        showAccountCode.Dock = System.Windows.Forms.DockStyle.Top;
        showAccountCode.Location = new System.Drawing.Point(0, 128);
        showAccountCode.Name = "showAccountCode";
        showAccountCode.Option = CommonOption.showAccountCode;
        showAccountCode.Size = new System.Drawing.Size(268, 32);
        showAccountCode.TabIndex = 8;
        // 
        // CoaPeriodsView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(coaGroupHeaderControl);
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(coaSelectionControl);
        Controls.Add(periodSelectionControl3);
        Controls.Add(periodSelectionControl2);
        Controls.Add(periodSelectionControl1);
        MaximumSize = new System.Drawing.Size(537,0);
        MinimumSize = new System.Drawing.Size(537,0);
        Name = "CoaPeriodsView";
        Size = new System.Drawing.Size(537,1873);
        ((System.ComponentModel.ISupportInitialize)periodSelectionControl1).EndInit();
        ((System.ComponentModel.ISupportInitialize)periodSelectionControl2).EndInit();
        ((System.ComponentModel.ISupportInitialize)periodSelectionControl3).EndInit();
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)coaGroupHeaderControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroGroup).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroCounterResult).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroAccount).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclEmptyItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)showAccountCode).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();

    }
}
