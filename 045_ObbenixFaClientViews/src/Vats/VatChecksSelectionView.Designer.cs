namespace Obbenix.Fa.Client.Views.Vats;

partial class VatChecksSelectionView
{
    private System.ComponentModel.IContainer components = null;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit chkSelectAll;
    private System.Windows.Forms.Panel panelFill;
    private System.Windows.Forms.FlowLayoutPanel flowContent;
    private System.Windows.Forms.FlowLayoutPanel panelErrorChecks;
    private System.Windows.Forms.FlowLayoutPanel panelWarningChecks;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Label labelChecks;
    private System.Windows.Forms.Label labelError;
    private System.Windows.Forms.Label labelWarning;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_Cancel;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_Apply;

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatChecksSelectionView));

        chkSelectAll = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        panelErrorChecks = new System.Windows.Forms.FlowLayoutPanel();
        labelError = new System.Windows.Forms.Label();
        panelWarningChecks = new System.Windows.Forms.FlowLayoutPanel();
        labelWarning = new System.Windows.Forms.Label();
        panelFill = new System.Windows.Forms.Panel();
        flowContent = new System.Windows.Forms.FlowLayoutPanel();
        labelChecks = new System.Windows.Forms.Label();
        panelBottom = new System.Windows.Forms.Panel();
        btn_Apply = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        btn_Cancel = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();

        ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll)).BeginInit();
        panelErrorChecks.SuspendLayout();
        panelWarningChecks.SuspendLayout();
        panelFill.SuspendLayout();
        flowContent.SuspendLayout();
        panelBottom.SuspendLayout();
        SuspendLayout();

        // 
        // chkSelectAll (OptionCheckEdit)
        //
        resources.ApplyResources(chkSelectAll, "chkSelectAll");
        chkSelectAll.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        chkSelectAll.Checked = false;
        chkSelectAll.Name = "chkSelectAll";
        chkSelectAll.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.none;
        chkSelectAll.CheckEdit.CheckedChanged += OnSelectAllChanged;

        // 
        // panelErrorChecks
        // 
        resources.ApplyResources(panelErrorChecks, "panelErrorChecks");
        panelErrorChecks.Controls.Add(this.labelError);
        panelErrorChecks.Name = "panelErrorChecks";

        // 
        // labelError
        // 
        resources.ApplyResources(labelError, "labelError");
        labelError.Name = "labelError";

        // 
        // panelWarningChecks
        // 
        resources.ApplyResources(panelWarningChecks, "panelWarningChecks");
        panelWarningChecks.Controls.Add(this.labelWarning);
        panelWarningChecks.Name = "panelWarningChecks";

        // 
        // labelWarning
        // 
        resources.ApplyResources(labelWarning, "labelWarning");
        labelWarning.Name = "labelWarning";

        // 
        // panelFill
        // 
        panelFill.Controls.Add(this.flowContent);
        resources.ApplyResources(panelFill, "panelFill");
        panelFill.Name = "panelFill";

        // 
        // flowContent
        // 
        resources.ApplyResources(flowContent, "flowContent");
        flowContent.Controls.Add(this.labelChecks);
        flowContent.Controls.Add(this.chkSelectAll);
        flowContent.Controls.Add(this.panelErrorChecks);
        flowContent.Controls.Add(this.panelWarningChecks);
        flowContent.Name = "flowContent";

        // 
        // labelChecks
        // 
        resources.ApplyResources(labelChecks, "labelChecks");
        labelChecks.Name = "labelChecks";

        // 
        // panelBottom
        // 
        panelBottom.Controls.Add(this.btn_Apply);
        panelBottom.Controls.Add(this.btn_Cancel);
        resources.ApplyResources(panelBottom, "panelBottom");
        panelBottom.Name = "panelBottom";

        // 
        // btn_Apply
        // 
        resources.ApplyResources(btn_Apply, "btn_Apply");
        btn_Apply.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        btn_Apply.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Apply.Appearance.Font");
        btn_Apply.Appearance.Options.UseBackColor = true;
        btn_Apply.Appearance.Options.UseFont = true;
        btn_Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
        btn_Apply.Name = "btn_Apply";
        btn_Apply.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        btn_Apply.Click += OnApplyClicked;

        // 
        // btn_Cancel
        // 
        resources.ApplyResources(btn_Cancel, "btn_Cancel");
        btn_Cancel.Appearance.Font = (System.Drawing.Font)resources.GetObject("btn_Cancel.Appearance.Font");
        btn_Cancel.Appearance.Options.UseFont = true;
        btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btn_Cancel.Name = "btn_Cancel";
        btn_Cancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        btn_Cancel.Click += OnCancelClicked;

        // 
        // VatChecksSelectionView
        //
        Appearance.Font = (System.Drawing.Font)resources.GetObject("VatChecksSelectionView.Appearance.Font");
        Appearance.Options.UseFont = true;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        Controls.Add(this.panelBottom);
        Controls.Add(this.panelFill);
        resources.ApplyResources(this, "$this");
        Name = "VatChecksSelectionView";

        ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll)).EndInit();
        panelErrorChecks.ResumeLayout(false);
        panelErrorChecks.PerformLayout();
        panelWarningChecks.ResumeLayout(false);
        panelWarningChecks.PerformLayout();
        panelFill.ResumeLayout(false);
        panelFill.PerformLayout();
        flowContent.ResumeLayout(false);
        flowContent.PerformLayout();
        panelBottom.ResumeLayout(false);
        ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
