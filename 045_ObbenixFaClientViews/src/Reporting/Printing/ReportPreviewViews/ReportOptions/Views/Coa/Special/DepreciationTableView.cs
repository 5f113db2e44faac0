/*
 * Builds the options panel for a depreciation table. A depreciation section, header and footer
 * options, and a block of three check options are stacked in a 537-pixel-wide view. On activation
 * each section's Bind gets the view model and the received CompositeDisposable.
 */
using ReactiveUI;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using DepreciationControl = Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.DepreciationControl;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

public partial class DepreciationTableView
    : DepreciationTableViewBase, IViewFor<DepreciationTableViewModel>
{
    public DepreciationTableView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Guards the three Bind calls, which all receive ViewModel.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        depreciationControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    #region Implementation
    #region IDisposable implementation

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is not null))
            components.Dispose();

        base.Dispose(disposing);
    }

    #endregion IDisposable implementation

    #region IInitializeComponent implementation

    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// Sections are added in reverse visual order so Top docking stacks depreciation at 0, header
    /// and footer at 132, and other options at 332. The heights 132+200+120 give the 452 height.
    /// </summary>
    private void InitializeComponent()
    {
        titleOptionsControl = new();
        baseOptionsControl = new();
        withFrames = new();
        printCurrentDate = new();
        isPlaned = new();
        depreciationControl = new();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)isPlaned).BeginInit();
        ((System.ComponentModel.ISupportInitialize)depreciationControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // titleOptionsControl
        //
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 132);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 1;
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
        baseOptionsControl.Location = new System.Drawing.Point(0, 332);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(isPlaned);
        baseOptionsControl.Size = new System.Drawing.Size(537, 120);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 2;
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
        // isPlaned
        // 
        isPlaned.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        isPlaned.Checked = false;
        isPlaned.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.isPlaned;
        isPlaned.Dock = System.Windows.Forms.DockStyle.Top;
        isPlaned.Location = new System.Drawing.Point(0, 32);
        isPlaned.Name = "isPlaned";
        isPlaned.Size = new System.Drawing.Size(268, 32);
        isPlaned.TabIndex = 2;
        // 
        // depreciationControl
        // 
        depreciationControl.Appearance.BackColor = System.Drawing.Color.White;
        depreciationControl.Appearance.Options.UseBackColor = true;
        depreciationControl.AutoSize = true;
        depreciationControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        depreciationControl.Dock = System.Windows.Forms.DockStyle.Top;
        depreciationControl.Location = new System.Drawing.Point(0, 0);
        depreciationControl.Name = "depreciationControl";
        depreciationControl.PaddingBottom = 20;
        depreciationControl.PaddingSpace = 12;
        depreciationControl.PaddingTop = 16;
        depreciationControl.Size = new System.Drawing.Size(537, 132);
        depreciationControl.SubTitle = "Subtitle";
        depreciationControl.TabIndex = 0;
        depreciationControl.Title = "Depreciation";
        depreciationControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // DepreciationTableView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(depreciationControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "DepreciationTableView";
        Size = new System.Drawing.Size(537, 452);
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)isPlaned).EndInit();
        ((System.ComponentModel.ISupportInitialize)depreciationControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    // Individual controls initialization
    private TitleOptionsControl titleOptionsControl;
    private BaseOptionsControl baseOptionsControl;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit withFrames;
    /// <summary>
    /// isPlaned opens a second row at y 32 below withFrames, so baseOptionsControl is 120 high
    /// here, compared with 88 when it holds two options.
    /// </summary>
    private OptionCheckEdit isPlaned;
    private DepreciationControl depreciationControl;

    #endregion IInitializeComponent implementation
    #endregion Implementation
}
