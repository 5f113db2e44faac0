/*
 * Lays out a single "Other report options" section holding the frames and current-date check
 * boxes. When the view is activated, that section is bound to the view model.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

public class PartyAddressLabelsView
    : PartyAddressLabelsViewBase
{
    public PartyAddressLabelsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws before binding if no view model is set.
        ArgumentNullException.ThrowIfNull(ViewModel);

        baseOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer? components;
    private Components.BaseOptionsControl baseOptionsControl;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;

    /// <summary>
    /// The view is held at a width of 537. Each check box is 268 wide, so printCurrentDate sits at
    /// x=268 beside withFrames in the same 32-high row.
    /// </summary>
    private void InitializeComponent()
    {
        baseOptionsControl = new Components.BaseOptionsControl();
        withFrames = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 0);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.Size = new System.Drawing.Size(537, 88);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 0;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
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
        // PartyAddressLabelsView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "PartyAddressLabelsView";
        Size = new System.Drawing.Size(537, 88);
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
