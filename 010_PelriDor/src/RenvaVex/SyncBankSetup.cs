/*
 * Setup page for a bank list synchronization task. It shows a captioned group box with a help
 * keyword, keeps the settings reference, and refuses to save until the task has a client.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelbeNix.Automation;
using PelriDor;
using IxtaVik;

namespace RenvaVex
{
    public class SyncBankSetup : UserControl, IAutomationActionSetup
    {
        SyncBankSettings _settings;
        TzHelpProvider helpProvider;

        private System.ComponentModel.IContainer components = null;
        private TzGroupBox gb_SelectSource;

        public SyncBankSetup()
        {
            InitializeComponent();
            gb_SelectSource.TextID = 307024;
            helpProvider = new TzHelpProvider();
            helpProvider.SetHelpKeyword(this, TzHelpTopic.Tasks_Setup_BankListSync);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gb_SelectSource = new PelriDor.TzGroupBox();
            this.SuspendLayout();
            this.gb_SelectSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_SelectSource.Location = new System.Drawing.Point(0, 0);
            this.gb_SelectSource.Name = "gb_SelectSource";
            this.gb_SelectSource.Size = new System.Drawing.Size(454, 74);
            this.gb_SelectSource.TabIndex = 2;
            this.gb_SelectSource.TabStop = false;
            this.gb_SelectSource.Text = "Update Banks";
            this.gb_SelectSource.TextID = 0;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_SelectSource);
            this.Name = "SyncBankSetup";
            this.Size = new System.Drawing.Size(454, 74);
            this.ResumeLayout(false);
        }



        #region IAutomationActionSetup members

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            // Kept only as a reference, since this page has no fields that write to it.
            _settings = settings as SyncBankSettings;
            return new Dictionary<string, Control>() { { TzLocalization.CreateText(307006, "Currency"), this } };
        }

        public string? CanSave(AutomationTask task)
        {
            // Returning a message refuses the save: a task with no client gets this localized
            // text, and one with a client gets null.
            if (!task.IsHaveAnyClient)
                return TzLocalization.CreateText(307027, "This task require client, please select one");
            return null;
        }

        #endregion
    }
}
