/*
 * Fixed-width options panel that stacks a document-name section, a header-and-footer section and
 * three option check boxes. On activation it requires a view model, binds the three sections with
 * the shared disposables and then runs the base activation; unlike the template view it sets no
 * bitmap service.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Documents;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Documents;

public class PdfDocumentView : PdfDocumentViewBase
{
    private System.ComponentModel.IContainer components;
    private Reporting.ReportOptions.Components.DocumentNameSectionControl documentControl;
    private Components.BaseOptionsControl baseOptionsControl;
    private Components.TitleOptionsControl titleOptionsControl;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showHeader;

    public PdfDocumentView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws before any section is bound.
        ArgumentNullException.ThrowIfNull(ViewModel);

        titleOptionsControl.Bind(ViewModel, disposables);
        baseOptionsControl.Bind(ViewModel, disposables);
        documentControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Component Initialization

    /// <summary>
    /// The last-added top-docked control docks topmost, so the document section sits at y 0 above
    /// header and footer (132) and options (332).
    /// </summary>
    private void InitializeComponent()
    {
        baseOptionsControl = new Components.BaseOptionsControl();
        documentControl = new Reporting.ReportOptions.Components.DocumentNameSectionControl();
        titleOptionsControl = new Components.TitleOptionsControl();
        withFrames = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        showHeader = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)documentControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)showHeader).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = DockStyle.Top;
        baseOptionsControl.Location = new Point(0, 332);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(showHeader);
        baseOptionsControl.Size = new Size(537, 120);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 2;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // documentControl
        // 
        documentControl.Appearance.BackColor = Color.White;
        documentControl.Appearance.Options.UseBackColor = true;
        documentControl.AutoSize = true;
        documentControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        documentControl.Dock = DockStyle.Top;
        documentControl.Location = new Point(0, 0);
        documentControl.Name = "documentControl";
        documentControl.PaddingBottom = 20;
        documentControl.PaddingSpace = 12;
        documentControl.PaddingTop = 16;
        documentControl.Size = new Size(537, 132);
        documentControl.SubTitle = "Document";
        documentControl.TabIndex = 0;
        documentControl.Title = "Document";
        documentControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = DockStyle.Top;
        titleOptionsControl.Location = new Point(0, 132);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 1;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = DockStyle.Top;
        withFrames.Location = new Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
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
        printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        printCurrentDate.Size = new Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // showHeader
        // 
        showHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        showHeader.Checked = false;
        showHeader.Dock = DockStyle.Top;
        showHeader.Location = new Point(0, 32);
        showHeader.Name = "showHeader";
        showHeader.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showHeader;
        showHeader.Size = new Size(268, 32);
        showHeader.TabIndex = 2;
        // 
        // PdfDocumentView
        // 
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(documentControl);
        MaximumSize = new Size(537, 0);
        MinimumSize = new Size(537, 0);
        Name = "PdfDocumentView";
        Size = new Size(537, 452);
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)documentControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)showHeader).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
