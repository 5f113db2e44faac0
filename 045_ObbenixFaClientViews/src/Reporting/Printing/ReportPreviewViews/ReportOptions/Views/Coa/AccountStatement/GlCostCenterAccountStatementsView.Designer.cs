using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Filter;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.AccountStatement;

public class GlCostCenterAccountStatementsView : GlCostCenterAccountStatementsViewBase
{
    private System.ComponentModel.IContainer? components;

    private SectionDateRangeControl dateRangeControl;
    private FilterSelectionView filterSelectionView;
    private CoaSelectionControl coaSelectionControl;
    private AccountButtonEditControl accountsSelectionView;
    private CostCenterControl costCenterControl;
    private TitleOptionsControl titleOptionsControl;
    private BaseOptionsControl baseOptionsControl;
    private OptionCheckEdit withFrames;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit suppressInvisible;
    private OptionCheckEdit includeInactive;
    private OptionCheckEdit newPagePerAccount;

    public GlCostCenterAccountStatementsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel);

        coaSelectionControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        accountsSelectionView.Assign(ViewModel.AccountSelectionViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    // ReSharper disable BadControlBracesIndent
    // ReSharper disable RedundantNameQualifier
    // ReSharper disable IdentifierTypo
    // ReSharper disable StringLiteralTypo

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        dateRangeControl = new SectionDateRangeControl();
        coaSelectionControl = new CoaSelectionControl();
        accountsSelectionView = new AccountButtonEditControl();
        titleOptionsControl = new TitleOptionsControl();
        baseOptionsControl = new BaseOptionsControl();
        withFrames = new OptionCheckEdit();
        printCurrentDate = new OptionCheckEdit();
        suppressInvisible = new OptionCheckEdit();
        includeInactive = new OptionCheckEdit();
        newPagePerAccount = new OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)dateRangeControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)accountsSelectionView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)suppressInvisible).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).BeginInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerAccount).BeginInit();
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
        dateRangeControl.SelectionStyle = DateRangeControl.DateRangeSelectionStyle.WithFY;
        dateRangeControl.Size = new System.Drawing.Size(537, 196);
        dateRangeControl.SubTitle = "Subtitle";
        dateRangeControl.TabIndex = 0;
        dateRangeControl.Title = "Period";
        dateRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // coaSelectionControl
        // 
        coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        coaSelectionControl.Appearance.Options.UseBackColor = true;
        coaSelectionControl.AutoSize = true;
        coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaSelectionControl.Location = new System.Drawing.Point(0, 196);
        coaSelectionControl.Name = "coaSelectionControl";
        coaSelectionControl.PaddingBottom = 20;
        coaSelectionControl.PaddingSpace = 12;
        coaSelectionControl.PaddingTop = 16;
        coaSelectionControl.SelectionStyle = CoaSelectionControl.CoaSelectionStyle.Coa;
        coaSelectionControl.Size = new System.Drawing.Size(537, 134);
        coaSelectionControl.SubTitle = "Subtitle";
        coaSelectionControl.TabIndex = 1;
        coaSelectionControl.Title = "Chart of accounts settings";
        coaSelectionControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // accountsSelectionView
        // 
        accountsSelectionView.Appearance.BackColor = System.Drawing.Color.White;
        accountsSelectionView.Appearance.Options.UseBackColor = true;
        accountsSelectionView.AutoSize = true;
        accountsSelectionView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        accountsSelectionView.Dock = System.Windows.Forms.DockStyle.Top;
        accountsSelectionView.Location = new System.Drawing.Point(0, 330);
        accountsSelectionView.Name = "accountsSelectionView";
        accountsSelectionView.PaddingBottom = 20;
        accountsSelectionView.PaddingSpace = 12;
        accountsSelectionView.PaddingTop = 16;
        accountsSelectionView.Size = new System.Drawing.Size(537, 280);
        accountsSelectionView.SubTitle = "Accounts";
        accountsSelectionView.TabIndex = 2;
        accountsSelectionView.Title = "Accounts";
        accountsSelectionView.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 610);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 3;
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
        baseOptionsControl.Location = new System.Drawing.Point(0, 810);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(suppressInvisible);
        baseOptionsControl.PanelControls.Add(includeInactive);
        baseOptionsControl.PanelControls.Add(newPagePerAccount);
        baseOptionsControl.Size = new System.Drawing.Size(537, 152);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 4;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        withFrames.Size = new System.Drawing.Size(268, 32);
        withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        printCurrentDate.Size = new System.Drawing.Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // suppressInvisible
        // 
        suppressInvisible.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        suppressInvisible.Checked = false;
        suppressInvisible.Dock = System.Windows.Forms.DockStyle.Top;
        suppressInvisible.Location = new System.Drawing.Point(0, 32);
        suppressInvisible.Name = "suppressInvisible";
        suppressInvisible.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.suppressInvisible;
        suppressInvisible.Size = new System.Drawing.Size(268, 32);
        suppressInvisible.TabIndex = 2;
        // 
        // includeInactive
        // 
        includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        includeInactive.Checked = false;
        includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
        includeInactive.Location = new System.Drawing.Point(268, 32);
        includeInactive.Name = "includeInactive";
        includeInactive.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
        includeInactive.Size = new System.Drawing.Size(268, 32);
        includeInactive.TabIndex = 3;
        // 
        // newPagePerAccount
        // 
        newPagePerAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        newPagePerAccount.Checked = false;
        newPagePerAccount.Dock = System.Windows.Forms.DockStyle.Top;
        newPagePerAccount.Location = new System.Drawing.Point(0, 64);
        newPagePerAccount.Name = "newPagePerAccount";
        newPagePerAccount.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerAccount;
        newPagePerAccount.Size = new System.Drawing.Size(268, 32);
        newPagePerAccount.TabIndex = 4;
        // 
        // GlCostCenterAccountStatementsView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(accountsSelectionView);
        Controls.Add(coaSelectionControl);
        Controls.Add(dateRangeControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "GlCostCenterAccountStatementsView";
        Size = new System.Drawing.Size(537, 962);
        ((System.ComponentModel.ISupportInitialize)dateRangeControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)accountsSelectionView).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)suppressInvisible).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).EndInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerAccount).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
