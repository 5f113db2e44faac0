using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

partial class AdviceTextsControl {
    private LocMemoEdit tbText;
    private LocMemoEdit tbFooter;
    private LocMemoEdit tbSalutation;

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdviceTextsControl));
        tbText = new LocMemoEdit();
        tbFooter = new LocMemoEdit();
        tbSalutation = new LocMemoEdit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // tbText
        // 
        resources.ApplyResources(tbText, "tbText");
        tbText.MaxTextLength = 1000;
        tbText.Name = "tbText";
        // 
        // tbFooter
        // 
        resources.ApplyResources(tbFooter, "tbFooter");
        tbFooter.MaxTextLength = 1000;
        tbFooter.Name = "tbFooter";
        // 
        // tbSalutation
        // 
        resources.ApplyResources(tbSalutation, "tbSalutation");
        tbSalutation.MaxTextLength = 1000;
        tbSalutation.Name = "tbSalutation";
        // 
        // AdviceTextsControl
        // 
        Appearance.BackColor = (System.Drawing.Color)resources.GetObject("AdviceTextsControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(tbFooter);
        Controls.Add(tbSalutation);
        Controls.Add(tbText);
        resources.ApplyResources(this, "$this");
        Name = "AdviceTextsControl";
        Title = "Texts";
        Controls.SetChildIndex(tbText, 0);
        Controls.SetChildIndex(tbSalutation, 0);
        Controls.SetChildIndex(tbFooter, 0);
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
