using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using IxtaVik;

namespace TelbeNix
{
    public class ProgressDocsControl : UserControl
    {
        private int value;
        private int count;
        private string processText = string.Empty;

        public ProgressDocsControl()
        {
            InitializeComponent();
            this.progressBar.Style = ProgressBarStyle.Blocks;
            this.progressBar.Value = 0;

            this.columnNum.Text = TzLocalization.CreateText(311601, "#");
            this.columnDescription.Text = TzLocalization.CreateText(311602, "Description");
            this.columnDetail.Text = TzLocalization.CreateText(311603, "Detail");
            this.columnErrorType.Text = TzLocalization.CreateText(311604, "Error type");
        }

        public void Progress(int value, int count)
        {
            this.value = value;
            this.count = count;

            if (this.progressBar.Maximum != count)
            {
                this.progressBar.Maximum = count;
            }

            this.progressBar.Value = value;

            string text = string.Empty;
            if (value == count && value == 0)
            {
                text = $"{this.processText}...";
            }
            else if (value != count)
            {
                text = $"{this.processText} ({value}/{count})...";
            }
            else
            {
                text = $"{this.processText} ({value}/{count}) {TzLocalization.CreateText(311600, "completed")}";
            }

            this.lbl_Text.Text = text;
        }

        public void BeginProcess(string text)
        {
            this.processText = text;
            this.progressBar.Value = 0;
            this.lv_ProgressDocs.Items.Clear();
        }

        public void EndProcess()
        {
            this.progressBar.Value = this.progressBar.Maximum;
        }

        public void Error(TzErrorItem errItem)
        {
            ListViewItem item = new ListViewItem();
            item.Text = (this.lv_ProgressDocs.Items.Count + 1).ToString();

            item.ForeColor = errItem.IsError ? Color.Red :
                errItem.Error == TzCommandError.None ? Color.Black : Color.Goldenrod;


            string errorText = errItem.IsError
                ? TzLocalization.Localize("ID_ERROR")
                : errItem.Error == TzCommandError.None
                    ? TzLocalization.Localize("ID_INFORMATION")
                    : TzLocalization.Localize("ID_WARNING");
            item.SubItems.Add(errorText);
            item.SubItems.Add(errItem.ErrorMessage);
            item.SubItems.Add(errItem.ItemInfo);

            this.lv_ProgressDocs.Items.Add(item);
        }

        public string GetErrors()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in this.lv_ProgressDocs.Items)
            {
                sb.AppendLine($"{item.Text}\t{item.SubItems[1].Text}\t{item.SubItems[2].Text}\t{item.SubItems[3].Text}");
            }

            return sb.ToString();
        }

        public bool ErrorsExists => this.lv_ProgressDocs.Items.Count > 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ListView lv_ProgressDocs;
        private ColumnHeader columnNum;
        private ColumnHeader columnErrorType;
        private ColumnHeader columnDescription;
        private ColumnHeader columnDetail;
        private Label lbl_Text;
        private Panel panelInfo;
        private ProgressBar progressBar;
        private Panel panelListView;
        private Panel panelProgress;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lv_ProgressDocs = new System.Windows.Forms.ListView();
            this.columnNum = new System.Windows.Forms.ColumnHeader();
            this.columnErrorType = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnDetail = new System.Windows.Forms.ColumnHeader();
            this.lbl_Text = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panelListView = new System.Windows.Forms.Panel();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.panelInfo.SuspendLayout();
            this.panelListView.SuspendLayout();
            this.panelProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_ProgressDocs
            // 
            this.lv_ProgressDocs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNum,
            this.columnErrorType,
            this.columnDescription,
            this.columnDetail});
            this.lv_ProgressDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_ProgressDocs.FullRowSelect = true;
            this.lv_ProgressDocs.Location = new System.Drawing.Point(2, 2);
            this.lv_ProgressDocs.Name = "lv_ProgressDocs";
            this.lv_ProgressDocs.Size = new System.Drawing.Size(516, 346);
            this.lv_ProgressDocs.TabIndex = 6;
            this.lv_ProgressDocs.UseCompatibleStateImageBehavior = false;
            this.lv_ProgressDocs.View = System.Windows.Forms.View.Details;
            // 
            // columnNum
            // 
            this.columnNum.Text = "#";
            this.columnNum.Width = 20;
            // 
            // columnErrorType
            // 
            this.columnErrorType.Text = "Error type";
            this.columnErrorType.Width = 80;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 120;
            // 
            // columnDetail
            // 
            this.columnDetail.Text = "Detail";
            this.columnDetail.Width = 240;
            // 
            // lbl_Text
            // 
            this.lbl_Text.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_Text.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Text.Location = new System.Drawing.Point(2, 2);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new System.Drawing.Size(516, 20);
            this.lbl_Text.TabIndex = 7;
            this.lbl_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.lbl_Text);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 23);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new System.Windows.Forms.Padding(2);
            this.panelInfo.Size = new System.Drawing.Size(520, 24);
            this.panelInfo.TabIndex = 8;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(2, 2);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(516, 19);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 0;
            // 
            // panelListView
            // 
            this.panelListView.Controls.Add(this.lv_ProgressDocs);
            this.panelListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListView.Location = new System.Drawing.Point(0, 47);
            this.panelListView.Name = "panelListView";
            this.panelListView.Padding = new System.Windows.Forms.Padding(2);
            this.panelListView.Size = new System.Drawing.Size(520, 350);
            this.panelListView.TabIndex = 9;
            // 
            // panelProgress
            // 
            this.panelProgress.Controls.Add(this.progressBar);
            this.panelProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProgress.Location = new System.Drawing.Point(0, 0);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Padding = new System.Windows.Forms.Padding(2);
            this.panelProgress.Size = new System.Drawing.Size(520, 23);
            this.panelProgress.TabIndex = 10;
            // 
            // ProgressDocsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelListView);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panelProgress);
            this.Name = "ProgressDocsControl";
            this.Size = new System.Drawing.Size(520, 397);
            this.panelInfo.ResumeLayout(false);
            this.panelListView.ResumeLayout(false);
            this.panelProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
