using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl;

/// <inheritdoc cref="IViewFor{TViewModel}" />
/// <summary>
///     Represents the starting balance view.
/// </summary>
public class StartingBalanceView : StartingBalanceViewBase, IViewFor<StartingBalanceViewModel>
{
    #region Fields

    /// <summary>
    ///     The container.
    /// </summary>
    private System.ComponentModel.IContainer? components;

    /// <summary>
    ///     A control to select chart of accounts.
    /// </summary>
    private CoaSelectionControl coaSelectionControl = null!;

    #region Control

    /// <summary>
    ///     A control to select title options.
    /// </summary>
    private TitleOptionsControl titleOptionsControl = null!;

    /// <summary>
    ///     A control to select base options.
    /// </summary>
    private BaseOptionsControl baseOptionsControl = null!;

    /// <summary>
    ///     A control to select chart of account header titles.
    /// </summary>
    private CoaGroupHeaderControl coaGroupHeaderControl = null!;

    /// <summary>
    ///     Report option for with frames.
    /// </summary>
    private OptionCheckEdit withFrames = null!;

    /// <summary>
    ///     Report option for print current date.
    /// </summary>
    private OptionCheckEdit printCurrentDate = null!;

    /// <summary>
    ///     Report option for including invisible items.
    /// </summary>
    private OptionCheckEdit inclInvisibleItem = null!;

    /// <summary>
    ///     Report option for including inactive records.
    /// </summary>
    private OptionCheckEdit includeInactive = null!;

    /// <summary>
    ///     Report option for including zero group.
    /// </summary>
    private OptionCheckEdit inclZeroGroup = null!;

    /// <summary>
    ///     Report option for including zero counter results.
    /// </summary>
    private OptionCheckEdit inclZeroCounterResult = null!;

    /// <summary>
    ///     Report option for including zero accounts.
    /// </summary>
    private OptionCheckEdit inclZeroAccount = null!;

    /// <summary>
    ///     Report option for including empty items.
    /// </summary>
    private OptionCheckEdit inclEmptyItem = null!;

    /// <summary>
    ///     Report option for showing account code.
    /// </summary>
    private OptionCheckEdit showAccountCode = null!;

    #endregion

    #endregion

    #region Constructors and Destructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="StartingBalanceView" /> class.
    /// </summary>
    public StartingBalanceView()
    {
        InitializeComponent();
    }

    #endregion

    #region Overridden Methods

    /// <inheritdoc/>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        coaSelectionControl.Bind(ViewModel, disposables);
        coaGroupHeaderControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Methods

    /// <summary>
    ///     Method to Initialize component.
    /// </summary>
    private void InitializeComponent()
    {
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
        ((ISupportInitialize)coaSelectionControl).BeginInit();
        ((ISupportInitialize)titleOptionsControl).BeginInit();
        ((ISupportInitialize)baseOptionsControl).BeginInit();
        ((ISupportInitialize)coaGroupHeaderControl).BeginInit();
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
        // coaSelectionControl
        // 
        coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        coaSelectionControl.Appearance.Options.UseBackColor = true;
        coaSelectionControl.AutoSize = true;
        coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaSelectionControl.Location = new System.Drawing.Point(0, 0);
        coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
        coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
        coaSelectionControl.Name = "coaSelectionControl";
        coaSelectionControl.PaddingBottom = 20;
        coaSelectionControl.PaddingSpace = 12;
        coaSelectionControl.PaddingTop = 16;
        coaSelectionControl.SelectionStyle = CoaSelectionControl.CoaSelectionStyle.CoaAndView;
        coaSelectionControl.Size = new System.Drawing.Size(537, 204);
        coaSelectionControl.SubTitle = "Subtitle";
        coaSelectionControl.TabIndex = 0;
        coaSelectionControl.Title = "Chart of accounts settings";
        coaSelectionControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 204);
        titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 1;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 404);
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
        baseOptionsControl.TabIndex = 2;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // coaGroupHeaderControl
        // 
        coaGroupHeaderControl.Appearance.BackColor = System.Drawing.Color.White;
        coaGroupHeaderControl.Appearance.Options.UseBackColor = true;
        coaGroupHeaderControl.AutoSize = true;
        coaGroupHeaderControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaGroupHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaGroupHeaderControl.IncludesStyle = CoaGroupHeaderControl.VisibilityStyle.All;
        coaGroupHeaderControl.Location = new System.Drawing.Point(0, 633);
        coaGroupHeaderControl.MaximumSize = new System.Drawing.Size(537, 0);
        coaGroupHeaderControl.MinimumSize = new System.Drawing.Size(537, 0);
        coaGroupHeaderControl.Name = "coaGroupHeaderControl";
        coaGroupHeaderControl.PaddingBottom = 0;
        coaGroupHeaderControl.PaddingSpace = 12;
        coaGroupHeaderControl.PaddingTop = 16;
        coaGroupHeaderControl.Size = new System.Drawing.Size(537, 240);
        coaGroupHeaderControl.SubTitle = "Subtitle";
        coaGroupHeaderControl.TabIndex = 3;
        coaGroupHeaderControl.Title = "Group Titles";
        coaGroupHeaderControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = BorderStyles.NoBorder;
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
        printCurrentDate.BorderStyle = BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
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
        inclInvisibleItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvisibleItem;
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
        includeInactive.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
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
        inclZeroGroup.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroGroup;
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
        inclZeroCounterResult.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroCounterResult;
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
        inclZeroAccount.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroAccount;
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
        inclEmptyItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclEmptyItem;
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
        showAccountCode.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountCode;
        showAccountCode.Size = new System.Drawing.Size(268, 32);
        showAccountCode.TabIndex = 8;
        // 
        // StartingBalanceView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(coaGroupHeaderControl);
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(coaSelectionControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "StartingBalanceView";
        Size = new System.Drawing.Size(537, 873);
        ((ISupportInitialize)coaSelectionControl).EndInit();
        ((ISupportInitialize)titleOptionsControl).EndInit();
        ((ISupportInitialize)baseOptionsControl).EndInit();
        ((ISupportInitialize)coaGroupHeaderControl).EndInit();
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
