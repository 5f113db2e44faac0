using System.Windows.Forms;
using PelriDor;

namespace RenvaVex
{
    partial class FormTask
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTask));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("General");
            this.pnBottom = new PelriDor.TzPanel();
            this.btnCancel = new PelriDor.TzButton();
            this.btn_OK = new PelriDor.TzButton();
            this.toolBar = new PelriDor.TzToolStrip();
            this.tsb_Client = new System.Windows.Forms.ToolStripButton();
            this.cmb_Clients = new TelbeNix.TzMultiClientToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblFiscalYear = new PelriDor.TzToolStripLabel();
            this.cmb_FiscalYear = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip = new PelriDor.TzStatusStrip();
            this.ts_Info = new PelriDor.TzToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.generalSettings = new System.Windows.Forms.Panel();
            this.panelGeneralContent = new System.Windows.Forms.Panel();
            this.pnTask = new PelriDor.TzPanel();
            this.tb_Name = new System.Windows.Forms.TextBox();
            this.dateValueDate = new System.Windows.Forms.DateTimePicker();
            this.lbl_Name = new PelriDor.TzLabel();
            this.cmb_Frequency = new System.Windows.Forms.ComboBox();
            this.lbl_frequency = new PelriDor.TzLabel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.treeViewPanel = new TelbeNix.TreeViewPanel();
            this.pnBottom.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.generalSettings.SuspendLayout();
            this.pnTask.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBottom
            // 
            this.pnBottom.Controls.Add(this.btnCancel);
            this.pnBottom.Controls.Add(this.btn_OK);
            this.pnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBottom.Location = new System.Drawing.Point(0, 307);
            this.pnBottom.Name = "pnBottom";
            this.pnBottom.Size = new System.Drawing.Size(584, 32);
            this.pnBottom.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(476, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextID = 0;
            this.btnCancel.TooltipText = null;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
            this.btn_OK.Location = new System.Drawing.Point(370, 4);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(100, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "OK";
            this.btn_OK.TextID = 0;
            this.btn_OK.TooltipText = null;
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // toolBar
            // 
            this.toolBar.ConfigActive = true;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_Client,
            this.cmb_Clients,
            this.toolStripSeparator2,
            this.lblFiscalYear,
            this.cmb_FiscalYear});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(584, 25);
            this.toolBar.TabIndex = 14;
            this.toolBar.TextID = -1;
            // 
            // tsb_Client
            // 
            this.tsb_Client.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Client.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Client.Image")));
            this.tsb_Client.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Client.Name = "tsb_Client";
            this.tsb_Client.Size = new System.Drawing.Size(42, 22);
            this.tsb_Client.Text = "Client";
            this.tsb_Client.Click += new System.EventHandler(this.tsb_Select_Click);
            // 
            // cmb_Clients
            // 
            this.cmb_Clients.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmb_Clients.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmb_Clients.AutoSize = false;
            this.cmb_Clients.MaxDropDownItems = 50;
            this.cmb_Clients.Name = "cmb_Clients";
            this.cmb_Clients.Size = new System.Drawing.Size(121, 23);
            this.cmb_Clients.SelectedIndexChanged += new System.EventHandler(this.cmb_Clients_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // lblFiscalYear
            // 
            this.lblFiscalYear.Name = "lblFiscalYear";
            this.lblFiscalYear.Size = new System.Drawing.Size(61, 22);
            this.lblFiscalYear.Text = "Fiscal Year";
            this.lblFiscalYear.TextID = -1;
            // 
            // cmb_FiscalYear
            // 
            this.cmb_FiscalYear.AutoSize = false;
            this.cmb_FiscalYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_FiscalYear.Name = "cmb_FiscalYear";
            this.cmb_FiscalYear.Size = new System.Drawing.Size(121, 23);
            this.cmb_FiscalYear.SelectedIndexChanged += new System.EventHandler(this.cmb_FiscalYear_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_Info,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 339);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(584, 22);
            this.statusStrip.TabIndex = 15;
            this.statusStrip.Text = "tzStatusStrip1";
            this.statusStrip.TextID = -1;
            // 
            // ts_Info
            // 
            this.ts_Info.Name = "ts_Info";
            this.ts_Info.Size = new System.Drawing.Size(16, 17);
            this.ts_Info.Text = "...";
            this.ts_Info.TextID = -1;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // generalSettings
            // 
            this.generalSettings.Controls.Add(this.panelGeneralContent);
            this.generalSettings.Controls.Add(this.pnTask);
            this.generalSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalSettings.Location = new System.Drawing.Point(0, 0);
            this.generalSettings.Name = "generalSettings";
            this.generalSettings.Size = new System.Drawing.Size(423, 147);
            this.generalSettings.TabIndex = 0;
            // 
            // panelGeneralContent
            // 
            this.panelGeneralContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneralContent.Location = new System.Drawing.Point(0, 50);
            this.panelGeneralContent.Name = "panelGeneralContent";
            this.panelGeneralContent.Size = new System.Drawing.Size(423, 97);
            this.panelGeneralContent.TabIndex = 12;
            // 
            // pnTask
            // 
            this.pnTask.Controls.Add(this.tb_Name);
            this.pnTask.Controls.Add(this.dateValueDate);
            this.pnTask.Controls.Add(this.lbl_Name);
            this.pnTask.Controls.Add(this.cmb_Frequency);
            this.pnTask.Controls.Add(this.lbl_frequency);
            this.pnTask.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTask.Location = new System.Drawing.Point(0, 0);
            this.pnTask.Name = "pnTask";
            this.pnTask.Size = new System.Drawing.Size(423, 50);
            this.pnTask.TabIndex = 11;
            // 
            // tb_Name
            // 
            this.tb_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Name.Location = new System.Drawing.Point(148, 4);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Size = new System.Drawing.Size(272, 20);
            this.tb_Name.TabIndex = 4;
            // 
            // dateValueDate
            // 
            this.dateValueDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateValueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateValueDate.Location = new System.Drawing.Point(212, 27);
            this.dateValueDate.Name = "dateValueDate";
            this.dateValueDate.Size = new System.Drawing.Size(208, 20);
            this.dateValueDate.TabIndex = 8;
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoEllipsis = true;
            this.lbl_Name.Location = new System.Drawing.Point(4, 4);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(138, 20);
            this.lbl_Name.TabIndex = 3;
            this.lbl_Name.Text = "Name";
            this.lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_Name.TextID = 0;
            this.lbl_Name.TooltipText = null;
            // 
            // cmb_Frequency
            // 
            this.cmb_Frequency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Frequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Frequency.FormattingEnabled = true;
            this.cmb_Frequency.Location = new System.Drawing.Point(148, 28);
            this.cmb_Frequency.Name = "cmb_Frequency";
            this.cmb_Frequency.Size = new System.Drawing.Size(58, 21);
            this.cmb_Frequency.TabIndex = 7;
            this.cmb_Frequency.SelectedIndexChanged += new System.EventHandler(this.cmb_Frequency_SelectedIndexChanged);
            // 
            // lbl_frequency
            // 
            this.lbl_frequency.AutoEllipsis = true;
            this.lbl_frequency.Location = new System.Drawing.Point(4, 28);
            this.lbl_frequency.Name = "lbl_frequency";
            this.lbl_frequency.Size = new System.Drawing.Size(138, 21);
            this.lbl_frequency.TabIndex = 6;
            this.lbl_frequency.Text = "Frequency";
            this.lbl_frequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_frequency.TextID = 0;
            this.lbl_frequency.TooltipText = null;
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.treeViewPanel);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 25);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(584, 282);
            this.panelContent.TabIndex = 17;
            // 
            // treeViewPanel
            // 
            this.treeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPanel.Location = new System.Drawing.Point(0, 0);
            this.treeViewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewPanel.Name = "treeViewPanel";
            treeNode1.Name = "generalSettings";
            treeNode1.Text = "General";
            this.treeViewPanel.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeViewPanel.Panels.Add(this.generalSettings);
            this.treeViewPanel.Size = new System.Drawing.Size(584, 282);
            this.treeViewPanel.SplitterDistance = 166;
            this.treeViewPanel.TabIndex = 16;
            // 
            // FormTask
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormTask";
            this.Text = "FormTask";
            this.pnBottom.ResumeLayout(false);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.generalSettings.ResumeLayout(false);
            this.pnTask.ResumeLayout(false);
            this.pnTask.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TzPanel pnTask;
        private global::System.Windows.Forms.TextBox tb_Name;
        private global::System.Windows.Forms.DateTimePicker dateValueDate;
        private TzLabel lbl_Name;
        private global::System.Windows.Forms.ComboBox cmb_Frequency;
        private TzLabel lbl_frequency;
        private TzPanel pnBottom;
        private TzButton btnCancel;
        private TzButton btn_OK;
        private TzToolStrip toolBar;
        private TelbeNix.TzMultiClientToolStripComboBox cmb_Clients;
        private TzStatusStrip statusStrip;
        private TzToolStripStatusLabel ts_Info;
        private ToolStripProgressBar progressBar;
        private TelbeNix.TreeViewPanel treeViewPanel;
        private Panel generalSettings;
        private ToolStripComboBox cmb_FiscalYear;
        private Panel panelGeneralContent;
        private Panel panelContent;
        private TzToolStripLabel lblFiscalYear;
        private ToolStripButton tsb_Client;
        private ToolStripSeparator toolStripSeparator2;
    }
}
