using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Vats;

partial class VatPeriodSelectionView
{
    private void InitializeComponent()
    {
		ComponentResourceManager resources = new ComponentResourceManager(typeof(VatPeriodSelectionView));
		labelPeriod = new Label();
		checkTreeListControl = new CheckTreeListControl();
		SuspendLayout();
		
		// 
        // labelPeriod
        // 
        resources.ApplyResources(labelPeriod, "labelPeriod");
        labelPeriod.Name = "labelPeriod";
        // 
        // checkTreeListControl
        // 
        resources.ApplyResources(checkTreeListControl, "checkTreeListControl");
        checkTreeListControl.Name = "checkTreeListControl";
        // 
        // VatPeriodSelectionView
        // 
        Appearance.Font = (System.Drawing.Font)resources.GetObject("VatPeriodSelectionView.Appearance.Font");
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(checkTreeListControl);
        Controls.Add(labelPeriod);
        Name = "VatPeriodSelectionView";
        ResumeLayout(false);
        PerformLayout();
    }

	private Label labelPeriod;
    private CheckTreeListControl checkTreeListControl;
}
