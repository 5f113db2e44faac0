using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

partial class DueDaysSectionControl
{
    private ObbenixPanelControl panelContent;
    private System.Windows.Forms.TableLayoutPanel pnl12Days;
    private System.Windows.Forms.TableLayoutPanel pnl34Days;
    private DevExpress.XtraEditors.TextEdit dateEditDays4;
    private DevExpress.XtraEditors.TextEdit dateEditDays3;
    private DevExpress.XtraEditors.DescriptionLabel lbl_ControlDays3;
    private System.Windows.Forms.TableLayoutPanel pnl56Days;
    private DevExpress.XtraEditors.TextEdit dateEditDays6;
    private DevExpress.XtraEditors.TextEdit dateEditDays5;
    private DevExpress.XtraEditors.DescriptionLabel labelControlDays6;
    private DevExpress.XtraEditors.DescriptionLabel lbl_ControlDays5;
    private DevExpress.XtraEditors.DescriptionLabel lbl_ControlDays4;
    private DevExpress.XtraEditors.TextEdit dateEditDays2;
    private DevExpress.XtraEditors.TextEdit dateEditDays1;
    private DevExpress.XtraEditors.DescriptionLabel lbl_ControlDays2;
    private DevExpress.XtraEditors.DescriptionLabel lbl_ControlDays1;

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DueDaysSectionControl));
            panelContent = new ObbenixPanelControl();
            pnl56Days = new System.Windows.Forms.TableLayoutPanel();
            dateEditDays6 = new DevExpress.XtraEditors.TextEdit();
            dateEditDays5 = new DevExpress.XtraEditors.TextEdit();
            labelControlDays6 = new DevExpress.XtraEditors.DescriptionLabel();
            lbl_ControlDays5 = new DevExpress.XtraEditors.DescriptionLabel();
            pnl34Days = new System.Windows.Forms.TableLayoutPanel();
            dateEditDays4 = new DevExpress.XtraEditors.TextEdit();
            lbl_ControlDays4 = new DevExpress.XtraEditors.DescriptionLabel();
            dateEditDays3 = new DevExpress.XtraEditors.TextEdit();
            lbl_ControlDays3 = new DevExpress.XtraEditors.DescriptionLabel();
            pnl12Days = new System.Windows.Forms.TableLayoutPanel();
            dateEditDays2 = new DevExpress.XtraEditors.TextEdit();
            dateEditDays1 = new DevExpress.XtraEditors.TextEdit();
            lbl_ControlDays2 = new DevExpress.XtraEditors.DescriptionLabel();
            lbl_ControlDays1 = new DevExpress.XtraEditors.DescriptionLabel();
            ((System.ComponentModel.ISupportInitialize)panelContent).BeginInit();
            panelContent.SuspendLayout();
            pnl56Days.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditDays6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditDays5.Properties).BeginInit();
            pnl34Days.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditDays4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditDays3.Properties).BeginInit();
            pnl12Days.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditDays2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditDays1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // panelContent
            // 
            resources.ApplyResources(panelContent, "panelContent");
            panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelContent.Controls.Add(pnl56Days);
            panelContent.Controls.Add(pnl34Days);
            panelContent.Controls.Add(pnl12Days);
            panelContent.Name = "panelContent";
            // 
            // pnl56Days
            // 
            resources.ApplyResources(pnl56Days, "pnl56Days");
            pnl56Days.Controls.Add(dateEditDays6, 1, 1);
            pnl56Days.Controls.Add(dateEditDays5, 0, 1);
            pnl56Days.Controls.Add(labelControlDays6, 1, 0);
            pnl56Days.Controls.Add(lbl_ControlDays5, 0, 0);
            pnl56Days.Name = "pnl56Days";
            // 
            // dateEditDays6
            // 
            resources.ApplyResources(dateEditDays6, "dateEditDays6");
            dateEditDays6.Name = "dateEditDays6";
            dateEditDays6.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dateEditDays6.Properties.Appearance.Font");
            dateEditDays6.Properties.Appearance.Options.UseFont = true;
            dateEditDays6.Properties.DisplayFormat.FormatString = "d";
            dateEditDays6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays6.Properties.EditFormat.FormatString = "d";
            dateEditDays6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays6.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            dateEditDays6.Properties.MaskSettings.Set("mask", "d");
            dateEditDays6.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // dateEditDays5
            // 
            resources.ApplyResources(dateEditDays5, "dateEditDays5");
            dateEditDays5.Name = "dateEditDays5";
            dateEditDays5.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dateEditDays5.Properties.Appearance.Font");
            dateEditDays5.Properties.Appearance.Options.UseFont = true;
            dateEditDays5.Properties.DisplayFormat.FormatString = "d";
            dateEditDays5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays5.Properties.EditFormat.FormatString = "d";
            dateEditDays5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays5.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            dateEditDays5.Properties.MaskSettings.Set("mask", "d");
            dateEditDays5.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // labelControlDays6
            // 
            labelControlDays6.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControlDays6.Appearance.Font");
            labelControlDays6.Appearance.Options.UseFont = true;
            resources.ApplyResources(labelControlDays6, "labelControlDays6");
            labelControlDays6.Name = "labelControlDays6";
            // 
            // lbl_ControlDays5
            // 
            lbl_ControlDays5.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_ControlDays5.Appearance.Font");
            lbl_ControlDays5.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_ControlDays5, "lbl_ControlDays5");
            lbl_ControlDays5.Name = "lbl_ControlDays5";
            // 
            // pnl34Days
            // 
            resources.ApplyResources(pnl34Days, "pnl34Days");
            pnl34Days.Controls.Add(dateEditDays4, 1, 1);
            pnl34Days.Controls.Add(lbl_ControlDays4, 1, 0);
            pnl34Days.Controls.Add(dateEditDays3, 0, 1);
            pnl34Days.Controls.Add(lbl_ControlDays3, 0, 0);
            pnl34Days.Name = "pnl34Days";
            // 
            // dateEditDays4
            // 
            resources.ApplyResources(dateEditDays4, "dateEditDays4");
            dateEditDays4.Name = "dateEditDays4";
            dateEditDays4.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dateEditDays4.Properties.Appearance.Font");
            dateEditDays4.Properties.Appearance.Options.UseFont = true;
            dateEditDays4.Properties.DisplayFormat.FormatString = "d";
            dateEditDays4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays4.Properties.EditFormat.FormatString = "d";
            dateEditDays4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays4.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            dateEditDays4.Properties.MaskSettings.Set("mask", "d");
            dateEditDays4.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // lbl_ControlDays4
            // 
            lbl_ControlDays4.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_ControlDays4.Appearance.Font");
            lbl_ControlDays4.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_ControlDays4, "lbl_ControlDays4");
            lbl_ControlDays4.Name = "lbl_ControlDays4";
            // 
            // dateEditDays3
            // 
            resources.ApplyResources(dateEditDays3, "dateEditDays3");
            dateEditDays3.Name = "dateEditDays3";
            dateEditDays3.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dateEditDays3.Properties.Appearance.Font");
            dateEditDays3.Properties.Appearance.Options.UseFont = true;
            dateEditDays3.Properties.DisplayFormat.FormatString = "d";
            dateEditDays3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays3.Properties.EditFormat.FormatString = "d";
            dateEditDays3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays3.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            dateEditDays3.Properties.MaskSettings.Set("mask", "d");
            dateEditDays3.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // lbl_ControlDays3
            // 
            lbl_ControlDays3.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_ControlDays3.Appearance.Font");
            lbl_ControlDays3.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_ControlDays3, "lbl_ControlDays3");
            lbl_ControlDays3.Name = "lbl_ControlDays3";
            // 
            // pnl12Days
            // 
            resources.ApplyResources(pnl12Days, "pnl12Days");
            pnl12Days.Controls.Add(dateEditDays2, 1, 1);
            pnl12Days.Controls.Add(dateEditDays1, 0, 1);
            pnl12Days.Controls.Add(lbl_ControlDays2, 1, 0);
            pnl12Days.Controls.Add(lbl_ControlDays1, 0, 0);
            pnl12Days.Name = "pnl12Days";
            // 
            // dateEditDays2
            // 
            resources.ApplyResources(dateEditDays2, "dateEditDays2");
            dateEditDays2.Name = "dateEditDays2";
            dateEditDays2.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dateEditDays2.Properties.Appearance.Font");
            dateEditDays2.Properties.Appearance.Options.UseFont = true;
            dateEditDays2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays2.Properties.EditFormat.FormatString = "d";
            dateEditDays2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays2.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            dateEditDays2.Properties.MaskSettings.Set("mask", "d");
            dateEditDays2.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // dateEditDays1
            // 
            resources.ApplyResources(dateEditDays1, "dateEditDays1");
            dateEditDays1.Name = "dateEditDays1";
            dateEditDays1.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dateEditDays1.Properties.Appearance.Font");
            dateEditDays1.Properties.Appearance.Options.UseFont = true;
            dateEditDays1.Properties.DisplayFormat.FormatString = "d";
            dateEditDays1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays1.Properties.EditFormat.FormatString = "d";
            dateEditDays1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dateEditDays1.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            dateEditDays1.Properties.MaskSettings.Set("mask", "d");
            dateEditDays1.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // lbl_ControlDays2
            // 
            lbl_ControlDays2.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_ControlDays2.Appearance.Font");
            lbl_ControlDays2.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_ControlDays2, "lbl_ControlDays2");
            lbl_ControlDays2.Name = "lbl_ControlDays2";
            // 
            // lbl_ControlDays1
            // 
            lbl_ControlDays1.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_ControlDays1.Appearance.Font");
            lbl_ControlDays1.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_ControlDays1, "lbl_ControlDays1");
            lbl_ControlDays1.Name = "lbl_ControlDays1";
            // 
            // DueDaysSectionControl
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("DueDaysSectionControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            Controls.Add(panelContent);
            DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            Name = "DueDaysSectionControl";
            Title = "Due days";
            Controls.SetChildIndex(panelContent, 0);
            ((System.ComponentModel.ISupportInitialize)panelContent).EndInit();
            panelContent.ResumeLayout(false);
            pnl56Days.ResumeLayout(false);
            pnl56Days.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditDays6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditDays5.Properties).EndInit();
            pnl34Days.ResumeLayout(false);
            pnl34Days.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditDays4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditDays3.Properties).EndInit();
            pnl12Days.ResumeLayout(false);
            pnl12Days.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dateEditDays2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditDays1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();

	}

	#endregion
}
