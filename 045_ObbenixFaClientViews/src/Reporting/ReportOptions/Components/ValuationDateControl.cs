/*
 * A report-options section with a single date editor for the general-ledger valuation date. Bind
 * applies localized resources for the view model and then wires up the editor.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class ValuationDateControl : SectionControl
{
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl panelContent;
    private DevExpress.XtraEditors.DescriptionLabel lbl_ValuationDate;
    private DevExpress.XtraEditors.ObbenixDateEdit editValuationDate;

    public ValuationDateControl()
    {
        InitializeComponent();
    }

    public void Bind(GlValuationViewModel viewModel, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, viewModel);

        // The editor is tied to the "valuationDate" entry in Options as a DateTime, and the
        // binding is held in the caller's disposables.
        editValuationDate.BindDynamicOptions("DateTime", viewModel.Options, "valuationDate", disposables);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ValuationDateControl));
        panelContent = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl();
        editValuationDate = new DevExpress.XtraEditors.ObbenixDateEdit();
        lbl_ValuationDate = new DevExpress.XtraEditors.DescriptionLabel();
        ((System.ComponentModel.ISupportInitialize)panelContent).BeginInit();
        panelContent.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)editValuationDate.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)editValuationDate.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // panelContent
        // 
        resources.ApplyResources(panelContent, "panelContent");
        panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelContent.Controls.Add(editValuationDate);
        panelContent.Controls.Add(lbl_ValuationDate);
        panelContent.Name = "panelContent";
        // 
        // editValuationDate
        // 
        resources.ApplyResources(editValuationDate, "editValuationDate");
        editValuationDate.Name = "editValuationDate";
        editValuationDate.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editValuationDate.Properties.Appearance.Font")));
        editValuationDate.Properties.Appearance.Options.UseFont = true;
        editValuationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editValuationDate.Properties.Buttons"))))});
        editValuationDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editValuationDate.Properties.CalendarTimeProperties.Buttons"))))});
        editValuationDate.Properties.MaskSettings.Set("mask", "d");
        editValuationDate.Properties.MaskSettings.Set("useAdvancingCaret", true);
        editValuationDate.Properties.NullText = resources.GetString("editValuationDate.Properties.NullText");
        // 
        // lbl_ValuationDate
        // 
        lbl_ValuationDate.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_ValuationDate.Appearance.Font")));
        lbl_ValuationDate.Appearance.Options.UseFont = true;
        resources.ApplyResources(lbl_ValuationDate, "lbl_ValuationDate");
        lbl_ValuationDate.Name = "lbl_ValuationDate";
        // 
        // ValuationDateControl
        // 
        Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ValuationDateControl.Appearance.BackColor")));
        Appearance.Options.UseBackColor = true;
        Controls.Add(panelContent);
        this.DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        Name = "ValuationDateControl";
        SubTitle = "Valuation date";
        Title = "Valuation date";
        Controls.SetChildIndex(panelContent, 0);
        ((System.ComponentModel.ISupportInitialize)panelContent).EndInit();
        panelContent.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)editValuationDate.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)editValuationDate.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
