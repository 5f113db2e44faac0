/*
 * Builds a fixed-width (537 pixel) options panel for a profit and loss report with prior-year and
 * budget figures, and ties its sections to a ProfitLossWithPYAndBudgetViewModel.
 * InitializeComponent creates six section controls docked to the top, plus nine option check boxes
 * hosted inside baseOptionsControl. Because docked controls are added in reverse order, the date
 * range section ends up first. On activation, OnWhenActivated passes the view model and the
 * activation's disposables to each section, so their bindings end when the view deactivates.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.BalanceSheet;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.BalanceSheet;

public class ProfitLossWithPYAndBudgetView : ProfitLossWithPYAndBudgetViewBase,
                                             IViewFor<ProfitLossWithPYAndBudgetViewModel>
{
    /// <summary>
    /// Optional designer container; Dispose releases it only when it has been set.
    /// </summary>
    private IContainer? components;
    private Components.SectionDateRangeControl dateRangeControl;
    private Components.CoaSelectionControl coaSelectionControl;
    private Components.CoaGroupHeaderControl coaGroupHeaderControl;
    private Components.TitleOptionsControl titleOptionsControl;
    private Components.BaseOptionsControl baseOptionsControl;
    private Components.BudgetControl budgetControl;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  withFrames;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  printCurrentDate;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  inclInvisibleItem;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  includeInactive;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  inclZeroGroup;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  inclZeroCounterResult;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  inclZeroAccount;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  inclEmptyItem;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit  showAccountCode;

    public ProfitLossWithPYAndBudgetView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // The bindings below dereference ViewModel, so activating without one fails here rather
        // than inside a section control.
        ArgumentNullException.ThrowIfNull(ViewModel);

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        // The budget section gets its own date range and a selector for the Budgets collection,
        // kept apart from the report period bound above.
        budgetControl.Bind(ViewModel, ViewModel.BudgetDateRange, x => x.Budgets, disposables);

        // Base activation runs after every section is bound, sharing the same disposables.
        base.OnWhenActivated(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing && components is not null)
        {
            components.Dispose();
        }

        // Base disposal runs even when components is null, which still releases the child
        // controls.
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        dateRangeControl        = new Components.SectionDateRangeControl();
        coaSelectionControl     = new Components.CoaSelectionControl();
        coaGroupHeaderControl   = new Components.CoaGroupHeaderControl();
        titleOptionsControl     = new Components.TitleOptionsControl();
        baseOptionsControl      = new Components.BaseOptionsControl();
        budgetControl           = new Components.BudgetControl();
        withFrames              = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate        = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclInvisibleItem       = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        includeInactive         = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclZeroGroup           = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclZeroCounterResult   = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclZeroAccount         = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclEmptyItem           = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        showAccountCode         = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();

        ((ISupportInitialize)dateRangeControl).BeginInit();
        ((ISupportInitialize)coaSelectionControl).BeginInit();
        ((ISupportInitialize)coaGroupHeaderControl).BeginInit();
        ((ISupportInitialize)titleOptionsControl).BeginInit();
        ((ISupportInitialize)baseOptionsControl).BeginInit();
        ((ISupportInitialize)budgetControl).BeginInit();
        ((ISupportInitialize)withFrames).BeginInit();
        ((ISupportInitialize)printCurrentDate).BeginInit();
        ((ISupportInitialize)inclInvisibleItem).BeginInit();
        ((ISupportInitialize)includeInactive).BeginInit();
        ((ISupportInitialize)inclZeroGroup).BeginInit();
        ((ISupportInitialize)inclZeroCounterResult).BeginInit();
        ((ISupportInitialize)inclZeroAccount).BeginInit();
        ((ISupportInitialize)inclEmptyItem).BeginInit();
        ((ISupportInitialize)showAccountCode).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        //
        // dateRangeControl
        //
        dateRangeControl.Appearance.BackColor = Color.White;
        dateRangeControl.Appearance.Options.UseBackColor = true;
        dateRangeControl.AutoSize = true;
        dateRangeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        dateRangeControl.Dock = DockStyle.Top;
        dateRangeControl.Location = new Point(0, 0);
        dateRangeControl.MaximumSize = new Size(537, 0);
        dateRangeControl.MinimumSize = new Size(537, 0);
        dateRangeControl.Name = "dateRangeControl";
        dateRangeControl.PaddingBottom = 20;
        dateRangeControl.PaddingSpace = 12;
        dateRangeControl.PaddingTop = 16;
        dateRangeControl.SelectionStyle = Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFYAndPY;
        dateRangeControl.Size = new Size(537, 312);
        dateRangeControl.SubTitle = "Subtitle";
        dateRangeControl.TabIndex = 0;
        dateRangeControl.Title = "Period";
        dateRangeControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // coaSelectionControl
        //
        coaSelectionControl.Appearance.BackColor = Color.White;
        coaSelectionControl.Appearance.Options.UseBackColor = true;
        coaSelectionControl.AutoSize = true;
        coaSelectionControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        coaSelectionControl.Dock = DockStyle.Top;
        coaSelectionControl.Location = new Point(0, 576);
        coaSelectionControl.MaximumSize = new Size(537, 0);
        coaSelectionControl.MinimumSize = new Size(537, 0);
        coaSelectionControl.Name = "coaSelectionControl";
        coaSelectionControl.PaddingBottom = 20;
        coaSelectionControl.PaddingSpace = 12;
        coaSelectionControl.PaddingTop = 16;
        coaSelectionControl.SelectionStyle = Components.CoaSelectionControl.CoaSelectionStyle.All;
        coaSelectionControl.Size = new Size(537, 274);
        coaSelectionControl.SubTitle = "Subtitle";
        coaSelectionControl.TabIndex = 2;
        coaSelectionControl.Title = "Chart of accounts settings";
        coaSelectionControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // coaGroupHeaderControl
        //
        coaGroupHeaderControl.Appearance.BackColor = Color.White;
        coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
        coaGroupHeaderControl.AutoSize = true;
        coaGroupHeaderControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        coaGroupHeaderControl.Dock = DockStyle.Top;
        coaGroupHeaderControl.IncludesStyle = Components.CoaGroupHeaderControl.VisibilityStyle.All;
        coaGroupHeaderControl.Location = new Point(0, 1279);
        coaGroupHeaderControl.MaximumSize = new Size(537, 0);
        coaGroupHeaderControl.MinimumSize = new Size(537, 0);
        coaGroupHeaderControl.Name = "coaGroupHeaderControl";
        coaGroupHeaderControl.PaddingBottom = 0;
        coaGroupHeaderControl.PaddingSpace = 12;
        coaGroupHeaderControl.PaddingTop = 16;
        coaGroupHeaderControl.Size = new Size(537, 240);
        coaGroupHeaderControl.SubTitle = "Subtitle";
        coaGroupHeaderControl.TabIndex = 5;
        coaGroupHeaderControl.Title = "Group Titles";
        coaGroupHeaderControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // titleOptionsControl
        //
        titleOptionsControl.Appearance.BackColor = Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = DockStyle.Top;
        titleOptionsControl.Location = new Point(0, 850);
        titleOptionsControl.MaximumSize = new Size(537, 0);
        titleOptionsControl.MinimumSize = new Size(537, 0);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 3;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // baseOptionsControl
        //
        baseOptionsControl.Appearance.BackColor = Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = DockStyle.Top;
        baseOptionsControl.Location = new Point(0, 1050);
        baseOptionsControl.MaximumSize = new Size(537, 0);
        baseOptionsControl.MinimumSize = new Size(537, 0);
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
        baseOptionsControl.Size = new Size(537, 229);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 4;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // budgetControl
        //
        budgetControl.Appearance.BackColor = Color.White;
        budgetControl.Appearance.Options.UseBackColor = true;
        budgetControl.AutoSize = true;
        budgetControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        budgetControl.Dock = DockStyle.Top;
        budgetControl.Location = new Point(0, 312);
        budgetControl.MaximumSize = new Size(537, 0);
        budgetControl.MinimumSize = new Size(537, 0);
        budgetControl.Name = "budgetControl";
        budgetControl.PaddingBottom = 20;
        budgetControl.PaddingSpace = 12;
        budgetControl.PaddingTop = 16;
        budgetControl.Size = new Size(537, 264);
        budgetControl.SubTitle = "Subtitle";
        budgetControl.TabIndex = 1;
        budgetControl.Title = "Budget";
        budgetControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // withFrames
        //
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = DockStyle.Top;
        withFrames.Location = new Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = CommonOption.withFrames;
        withFrames.Size = new Size(268, 32);
        withFrames.TabIndex = 0;
        //
        // printCurrentDate
        //
        printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = DockStyle.Top;
        printCurrentDate.Location = new Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = CommonOption.printCurrentDate;
        printCurrentDate.Size = new Size(268, 32);
        printCurrentDate.TabIndex = 1;
        //
        // inclInvisibleItem
        //
        inclInvisibleItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclInvisibleItem.Checked = false;
        inclInvisibleItem.Dock = DockStyle.Top;
        inclInvisibleItem.Location = new Point(0, 32);
        inclInvisibleItem.Name = "inclInvisibleItem";
        inclInvisibleItem.Option = CommonOption.inclInvisibleItem;
        inclInvisibleItem.Size = new Size(268, 32);
        inclInvisibleItem.TabIndex = 2;
        //
        // includeInactive
        //
        includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        includeInactive.Checked = false;
        includeInactive.Dock = DockStyle.Top;
        includeInactive.Location = new Point(268, 32);
        includeInactive.Name = "includeInactive";
        includeInactive.Option = CommonOption.includeInactive;
        includeInactive.Size = new Size(268, 32);
        includeInactive.TabIndex = 3;
        //
        // inclZeroGroup
        //
        inclZeroGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclZeroGroup.Checked = false;
        inclZeroGroup.Dock = DockStyle.Top;
        inclZeroGroup.Location = new Point(0, 64);
        inclZeroGroup.Name = "inclZeroGroup";
        inclZeroGroup.Option = CommonOption.inclZeroGroup;
        inclZeroGroup.Size = new Size(268, 32);
        inclZeroGroup.TabIndex = 4;
        //
        // inclZeroCounterResult
        //
        inclZeroCounterResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclZeroCounterResult.Checked = false;
        inclZeroCounterResult.Dock = DockStyle.Top;
        inclZeroCounterResult.Location = new Point(268, 64);
        inclZeroCounterResult.Name = "inclZeroCounterResult";
        inclZeroCounterResult.Option = CommonOption.inclZeroCounterResult;
        inclZeroCounterResult.Size = new Size(268, 32);
        inclZeroCounterResult.TabIndex = 5;
        //
        // inclZeroAccount
        //
        inclZeroAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclZeroAccount.Checked = false;
        inclZeroAccount.Dock = DockStyle.Top;
        inclZeroAccount.Location = new Point(0, 96);
        inclZeroAccount.Name = "inclZeroAccount";
        inclZeroAccount.Option = CommonOption.inclZeroAccount;
        inclZeroAccount.Size = new Size(268, 32);
        inclZeroAccount.TabIndex = 6;
        //
        // inclEmptyItem
        //
        inclEmptyItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclEmptyItem.Checked = false;
        inclEmptyItem.Dock = DockStyle.Top;
        inclEmptyItem.Location = new Point(268, 96);
        inclEmptyItem.Name = "inclEmptyItem";
        inclEmptyItem.Option = CommonOption.includeEmpty;
        inclEmptyItem.Size = new Size(268, 32);
        inclEmptyItem.TabIndex = 7;
        //
        // showAccountCode
        //
        showAccountCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        showAccountCode.Checked = false;
        showAccountCode.Dock = DockStyle.Top;
        showAccountCode.Location = new Point(0, 128);
        showAccountCode.Name = "showAccountCode";
        showAccountCode.Option = CommonOption.showAccountCode;
        showAccountCode.Size = new Size(268, 32);
        showAccountCode.TabIndex = 8;
        //
        // ProfitLossWithPYAndBudgetView
        //
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(coaGroupHeaderControl);
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(coaSelectionControl);
        Controls.Add(budgetControl);
        Controls.Add(dateRangeControl);
        MaximumSize = new Size(537, 0);
        MinimumSize = new Size(537, 0);
        Name = "ProfitLossWithPYAndBudgetView";
        Size = new Size(537, 1519);
        ((ISupportInitialize)dateRangeControl).EndInit();
        ((ISupportInitialize)coaSelectionControl).EndInit();
        ((ISupportInitialize)coaGroupHeaderControl).EndInit();
        ((ISupportInitialize)titleOptionsControl).EndInit();
        ((ISupportInitialize)baseOptionsControl).EndInit();
        ((ISupportInitialize)budgetControl).EndInit();
        ((ISupportInitialize)withFrames).EndInit();
        ((ISupportInitialize)printCurrentDate).EndInit();
        ((ISupportInitialize)inclInvisibleItem).EndInit();
        ((ISupportInitialize)includeInactive).EndInit();
        ((ISupportInitialize)inclZeroGroup).EndInit();
        ((ISupportInitialize)inclZeroCounterResult).EndInit();
        ((ISupportInitialize)inclZeroAccount).EndInit();
        ((ISupportInitialize)inclEmptyItem).EndInit();
        ((ISupportInitialize)showAccountCode).EndInit();
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
