/*
 * User control with one drop-down for choosing which report file settings from a DMSManager to
 * use. Init fills the list and preselects an entry; GetReportSettings reads the choice back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    public class DMSReportSettingsControl : UserControl
    {
        private DMSManager _manager;
        private IQueryManager? _clientManager;

        public DMSReportSettingsControl()
        {
            InitializeComponent();

            // Replaces the designer's TextID of 0 after InitializeComponent, so the label uses
            // text ID 311605.
            this.lbl_Storage.TextID = 311605;
        }

        public void Init(IQueryManager clientManager, DMSManager manager, IDMSReportFileSettings? reportSettings)
        {
            this._clientManager = clientManager;
            this._manager = manager;

            // Items are cleared first, so Init can be called again; entries are shown by their
            // Name property.
            cmb_Storage.Items.Clear();
            cmb_Storage.DisplayMember = nameof(IDMSReportFileSettings.Name);
            cmb_Storage.Items.AddRange(this._manager.GetReportSettings().ToArray());
            // A given settings object is matched by ID through the manager's FindSettings, not by
            // reference; without one the first entry is chosen, and an empty list leaves nothing
            // selected.
            if (reportSettings != null)
            {
                this.cmb_Storage.SelectedItem = this._manager.FindSettings(reportSettings.ID);
            }
            else
            {
                if (this.cmb_Storage.Items.Count > 0)
                {
                    this.cmb_Storage.SelectedIndex = 0;
                }
            }
        }

        public IDMSReportFileSettings? GetReportSettings()
        {
            // Returns null when nothing is selected.
            return this.cmb_Storage.SelectedItem as IDMSReportFileSettings;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TzLabel lbl_Storage;
        private TzComboBox cmb_Storage;
        private TzPanel tzPanel1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Storage = new TzLabel();
            this.cmb_Storage = new TzComboBox();
            this.tzPanel1 = new TzPanel();
            this.tzPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Storage
            // 
            this.lbl_Storage.AutoEllipsis = true;
            this.lbl_Storage.Location = new System.Drawing.Point(4, 4);
            this.lbl_Storage.Name = "lblProfiles";
            this.lbl_Storage.Size = new System.Drawing.Size(142, 20);
            this.lbl_Storage.TabIndex = 7;
            this.lbl_Storage.Text = "Storage:";
            this.lbl_Storage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_Storage.TextID = 0;
            this.lbl_Storage.TooltipText = "";
            // 
            // cmb_Storage
            // 
            this.cmb_Storage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.cmb_Storage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Storage.FormattingEnabled = true;
            this.cmb_Storage.IsLocalizableItems = true;
            this.cmb_Storage.Location = new System.Drawing.Point(148, 3);
            this.cmb_Storage.Name = "cmb_Profiles";
            this.cmb_Storage.Size = new System.Drawing.Size(272, 21);
            this.cmb_Storage.TabIndex = 6;
            // 
            // tzPanel1
            // 
            this.tzPanel1.Controls.Add(this.lbl_Storage);
            this.tzPanel1.Controls.Add(this.cmb_Storage);
            this.tzPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tzPanel1.Location = new System.Drawing.Point(0, 0);
            this.tzPanel1.Name = "tzPanel1";
            this.tzPanel1.Size = new System.Drawing.Size(420, 27);
            this.tzPanel1.TabIndex = 9;
            // 
            // DMSReportSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tzPanel1);
            this.Name = "DMSReportSettingsControl";
            this.Size = new System.Drawing.Size(420, 26);
            this.tzPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
