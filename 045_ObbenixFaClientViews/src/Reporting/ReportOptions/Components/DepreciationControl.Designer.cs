using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

partial class DepreciationControl {
    private ObbenixPanelControl panelContent;
    private DescriptionLabel lbl_AllDepreciation;
    private ObbenixLookUpEdit lookUpDepreciation;

    void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepreciationControl));
        panelContent = new ObbenixPanelControl();
        lookUpDepreciation = new ObbenixLookUpEdit();
        lbl_AllDepreciation = new DescriptionLabel();
        ((System.ComponentModel.ISupportInitialize)panelContent).BeginInit();
        panelContent.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lookUpDepreciation.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // panelContent
        // 
        resources.ApplyResources(panelContent, "panelContent");
        panelContent.BorderStyle = BorderStyles.NoBorder;
        panelContent.Controls.Add(lookUpDepreciation);
        panelContent.Controls.Add(lbl_AllDepreciation);
        panelContent.Name = "panelContent";
        // 
        // lookUpDepreciation
        // 
        resources.ApplyResources(lookUpDepreciation, "lookUpDepreciation");
        lookUpDepreciation.Name = "lookUpDepreciation";
        lookUpDepreciation.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpDepreciation.Properties.Appearance.Font");
        lookUpDepreciation.Properties.Appearance.Options.UseFont = true;
        lookUpDepreciation.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("lookUpDepreciation.Properties.Buttons")) });
        lookUpDepreciation.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo((string)resources.GetObject("lookUpDepreciation.Properties.Columns"), (string)resources.GetObject("lookUpDepreciation.Properties.Columns1")) });
        lookUpDepreciation.Properties.DisplayMember = "Name";
        lookUpDepreciation.Properties.ShowHeader = false;
        lookUpDepreciation.Properties.ValueMember = "Id";
        // 
        // lbl_AllDepreciation
        // 
        lbl_AllDepreciation.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_AllDepreciation.Appearance.Font");
        lbl_AllDepreciation.Appearance.Options.UseFont = true;
        resources.ApplyResources(lbl_AllDepreciation, "lbl_AllDepreciation");
        lbl_AllDepreciation.Name = "lbl_AllDepreciation";
        // 
        // DepreciationControl
        // 
        Appearance.BackColor = (System.Drawing.Color)resources.GetObject("DepreciationControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(panelContent);
        DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        Name = "DepreciationControl";
        Title = "Depreciation";
        Controls.SetChildIndex(panelContent, 0);
        ((System.ComponentModel.ISupportInitialize)panelContent).EndInit();
        panelContent.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lookUpDepreciation.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
