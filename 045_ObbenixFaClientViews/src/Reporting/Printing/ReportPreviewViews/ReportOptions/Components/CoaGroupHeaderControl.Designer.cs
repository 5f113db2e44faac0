namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    partial class CoaGroupHeaderControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoaGroupHeaderControl));
            this.panelContent = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkEditAfter1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBefore1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAfter2 = new DevExpress.XtraEditors.CheckEdit();
            this.lblLevel1 = new System.Windows.Forms.Label();
            this.checkEditAfter3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBefore2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAfter4 = new DevExpress.XtraEditors.CheckEdit();
            this.lblLevel2 = new System.Windows.Forms.Label();
            this.checkEditAfter5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBefore3 = new DevExpress.XtraEditors.CheckEdit();
            this.lblLevel3 = new System.Windows.Forms.Label();
            this.checkEditBefore4 = new DevExpress.XtraEditors.CheckEdit();
            this.lblLevel5 = new System.Windows.Forms.Label();
            this.checkEditBefore5 = new DevExpress.XtraEditors.CheckEdit();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblGroupLevel = new System.Windows.Forms.Label();
            this.lblLevel4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).BeginInit();
            this.panelContent.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContent.Controls.Add(this.tableLayoutPanel);
            this.panelContent.Name = "panelContent";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.checkEditAfter1, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.checkEditBefore1, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.checkEditAfter2, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.lblLevel1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkEditAfter3, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.checkEditBefore2, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.checkEditAfter4, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.lblLevel2, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkEditAfter5, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.checkEditBefore3, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblLevel3, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.checkEditBefore4, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.lblLevel5, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.checkEditBefore5, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.lblEnd, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.lblStart, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblGroupLevel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblLevel4, 0, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // checkEditAfter1
            // 
            resources.ApplyResources(this.checkEditAfter1, "checkEditAfter1");
            this.checkEditAfter1.Name = "checkEditAfter1";
            this.checkEditAfter1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAfter1.Properties.Appearance.Font")));
            this.checkEditAfter1.Properties.Appearance.Options.UseFont = true;
            this.checkEditAfter1.Properties.Caption = resources.GetString("checkEditAfter1.Properties.Caption");
            // 
            // checkEditBefore1
            // 
            resources.ApplyResources(this.checkEditBefore1, "checkEditBefore1");
            this.checkEditBefore1.Name = "checkEditBefore1";
            this.checkEditBefore1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditBefore1.Properties.Appearance.Font")));
            this.checkEditBefore1.Properties.Appearance.Options.UseFont = true;
            this.checkEditBefore1.Properties.Caption = resources.GetString("checkEditBefore1.Properties.Caption");
            // 
            // checkEditAfter2
            // 
            resources.ApplyResources(this.checkEditAfter2, "checkEditAfter2");
            this.checkEditAfter2.Name = "checkEditAfter2";
            this.checkEditAfter2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAfter2.Properties.Appearance.Font")));
            this.checkEditAfter2.Properties.Appearance.Options.UseFont = true;
            this.checkEditAfter2.Properties.Caption = resources.GetString("checkEditAfter2.Properties.Caption");
            // 
            // lblLevel1
            // 
            resources.ApplyResources(this.lblLevel1, "lblLevel1");
            this.lblLevel1.Name = "lblLevel1";
            // 
            // checkEditAfter3
            // 
            resources.ApplyResources(this.checkEditAfter3, "checkEditAfter3");
            this.checkEditAfter3.Name = "checkEditAfter3";
            this.checkEditAfter3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAfter3.Properties.Appearance.Font")));
            this.checkEditAfter3.Properties.Appearance.Options.UseFont = true;
            this.checkEditAfter3.Properties.Caption = resources.GetString("checkEditAfter3.Properties.Caption");
            // 
            // checkEditBefore2
            // 
            resources.ApplyResources(this.checkEditBefore2, "checkEditBefore2");
            this.checkEditBefore2.Name = "checkEditBefore2";
            this.checkEditBefore2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditBefore2.Properties.Appearance.Font")));
            this.checkEditBefore2.Properties.Appearance.Options.UseFont = true;
            this.checkEditBefore2.Properties.Caption = resources.GetString("checkEditBefore2.Properties.Caption");
            // 
            // checkEditAfter4
            // 
            resources.ApplyResources(this.checkEditAfter4, "checkEditAfter4");
            this.checkEditAfter4.Name = "checkEditAfter4";
            this.checkEditAfter4.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAfter4.Properties.Appearance.Font")));
            this.checkEditAfter4.Properties.Appearance.Options.UseFont = true;
            this.checkEditAfter4.Properties.Caption = resources.GetString("checkEditAfter4.Properties.Caption");
            // 
            // lblLevel2
            // 
            resources.ApplyResources(this.lblLevel2, "lblLevel2");
            this.lblLevel2.Name = "lblLevel2";
            // 
            // checkEditAfter5
            // 
            resources.ApplyResources(this.checkEditAfter5, "checkEditAfter5");
            this.checkEditAfter5.Name = "checkEditAfter5";
            this.checkEditAfter5.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAfter5.Properties.Appearance.Font")));
            this.checkEditAfter5.Properties.Appearance.Options.UseFont = true;
            this.checkEditAfter5.Properties.Caption = resources.GetString("checkEditAfter5.Properties.Caption");
            // 
            // checkEditBefore3
            // 
            resources.ApplyResources(this.checkEditBefore3, "checkEditBefore3");
            this.checkEditBefore3.Name = "checkEditBefore3";
            this.checkEditBefore3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditBefore3.Properties.Appearance.Font")));
            this.checkEditBefore3.Properties.Appearance.Options.UseFont = true;
            this.checkEditBefore3.Properties.Caption = resources.GetString("checkEditBefore3.Properties.Caption");
            // 
            // lblLevel3
            // 
            resources.ApplyResources(this.lblLevel3, "lblLevel3");
            this.lblLevel3.Name = "lblLevel3";
            // 
            // checkEditBefore4
            // 
            resources.ApplyResources(this.checkEditBefore4, "checkEditBefore4");
            this.checkEditBefore4.Name = "checkEditBefore4";
            this.checkEditBefore4.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditBefore4.Properties.Appearance.Font")));
            this.checkEditBefore4.Properties.Appearance.Options.UseFont = true;
            this.checkEditBefore4.Properties.Caption = resources.GetString("checkEditBefore4.Properties.Caption");
            // 
            // lblLevel5
            // 
            resources.ApplyResources(this.lblLevel5, "lblLevel5");
            this.lblLevel5.Name = "lblLevel5";
            // 
            // checkEditBefore5
            // 
            resources.ApplyResources(this.checkEditBefore5, "checkEditBefore5");
            this.checkEditBefore5.Name = "checkEditBefore5";
            this.checkEditBefore5.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditBefore5.Properties.Appearance.Font")));
            this.checkEditBefore5.Properties.Appearance.Options.UseFont = true;
            this.checkEditBefore5.Properties.Caption = resources.GetString("checkEditBefore5.Properties.Caption");
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // lblGroupLevel
            // 
            resources.ApplyResources(this.lblGroupLevel, "lblGroupLevel");
            this.lblGroupLevel.Name = "lblGroupLevel";
            // 
            // lblLevel4
            // 
            resources.ApplyResources(this.lblLevel4, "lblLevel4");
            this.lblLevel4.Name = "lblLevel4";
            // 
            // CoaGroupHeaderControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CoaGroupHeaderControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.DoubleBuffered = true;
            this.Name = "CoaGroupHeaderControl";
            this.PaddingBottom = 0;
            this.Title = "Group Titles";
            this.Controls.SetChildIndex(this.panelContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).EndInit();
            this.panelContent.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfter5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBefore5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl panelContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.CheckEdit checkEditBefore1;
        private DevExpress.XtraEditors.CheckEdit checkEditBefore2;
        private DevExpress.XtraEditors.CheckEdit checkEditBefore3;
        private DevExpress.XtraEditors.CheckEdit checkEditBefore4;
        private DevExpress.XtraEditors.CheckEdit checkEditBefore5;
        private DevExpress.XtraEditors.CheckEdit checkEditAfter1;
        private DevExpress.XtraEditors.CheckEdit checkEditAfter2;
        private DevExpress.XtraEditors.CheckEdit checkEditAfter3;
        private DevExpress.XtraEditors.CheckEdit checkEditAfter4;
        private DevExpress.XtraEditors.CheckEdit checkEditAfter5;
        private System.Windows.Forms.Label lblGroupLevel;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblLevel1;
        private System.Windows.Forms.Label lblLevel5;
        private System.Windows.Forms.Label lblLevel4;
        private System.Windows.Forms.Label lblLevel3;
        private System.Windows.Forms.Label lblLevel2;
    }
}
