/*
 * Shows three check boxes that switch GL transaction, receivables and payables synchronization on
 * or off for a DMS synchronization task. Each box's CheckedChanged writes straight into the
 * settings object, and Setup loads the stored flags into the boxes.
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
    public class DmsTransactionSynchronizationSetup : UserControl, IAutomationActionSetup
    {
        DmsTransactionSynchronizationSettings _settings;
        TzHelpProvider helpProvider;

        private System.ComponentModel.IContainer components = null;
        private TzCheckBox chb_SyncTransaction;
        private TzCheckBox chb_SyncReceivables;
        private TzCheckBox chb_SyncPayables;

        public DmsTransactionSynchronizationSetup()
        {
            InitializeComponent();
            // Localization runs after InitializeComponent has created the boxes and given them
            // their default texts.
            TzWindowsLocalizationHelper.Localize(chb_SyncPayables);
            TzWindowsLocalizationHelper.Localize(chb_SyncReceivables);
            TzWindowsLocalizationHelper.Localize(chb_SyncTransaction);
            // These handlers dereference _settings, so no box may be toggled before Setup assigns
            // it.
            chb_SyncPayables.CheckedChanged += (s, e) => _settings.SyncPayables = chb_SyncPayables.Checked;
            chb_SyncReceivables.CheckedChanged += (s, e) => _settings.SyncReceivables = chb_SyncReceivables.Checked;
            chb_SyncTransaction.CheckedChanged += (s, e) => _settings.SyncTransaction = chb_SyncTransaction.Checked;
            helpProvider = new TzHelpProvider();
            helpProvider.SetHelpKeyword(this, TzHelpTopic.Tasks_Setup_DMSTransactionSynchronization);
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
            this.chb_SyncTransaction = new PelriDor.TzCheckBox();
            this.chb_SyncReceivables = new PelriDor.TzCheckBox();
            this.chb_SyncPayables = new PelriDor.TzCheckBox();
            this.SuspendLayout();
            this.chb_SyncTransaction.AutoSize = true;
            this.chb_SyncTransaction.Location = new System.Drawing.Point(7, 3);
            this.chb_SyncTransaction.Name = "chb_SyncTransaction";
            this.chb_SyncTransaction.Size = new System.Drawing.Size(161, 17);
            this.chb_SyncTransaction.TabIndex = 0;
            this.chb_SyncTransaction.TabStop = false;
            this.chb_SyncTransaction.Text = "Synchronize GL transactions";
            this.chb_SyncTransaction.TextID = 0;
            this.chb_SyncTransaction.UseVisualStyleBackColor = true;
            this.chb_SyncReceivables.AutoSize = true;
            this.chb_SyncReceivables.Location = new System.Drawing.Point(7, 26);
            this.chb_SyncReceivables.Name = "chb_SyncReceivables";
            this.chb_SyncReceivables.Size = new System.Drawing.Size(183, 17);
            this.chb_SyncReceivables.TabIndex = 1;
            this.chb_SyncReceivables.TabStop = false;
            this.chb_SyncReceivables.Text = "Synchronize receivables invoices";
            this.chb_SyncReceivables.TextID = 0;
            this.chb_SyncReceivables.UseVisualStyleBackColor = true;
            this.chb_SyncPayables.AutoSize = true;
            this.chb_SyncPayables.Location = new System.Drawing.Point(7, 49);
            this.chb_SyncPayables.Name = "chb_SyncPayables";
            this.chb_SyncPayables.Size = new System.Drawing.Size(171, 17);
            this.chb_SyncPayables.TabIndex = 2;
            this.chb_SyncPayables.TabStop = false;
            this.chb_SyncPayables.Text = "Synchronize payables invoices";
            this.chb_SyncPayables.TextID = 0;
            this.chb_SyncPayables.UseVisualStyleBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chb_SyncPayables);
            this.Controls.Add(this.chb_SyncReceivables);
            this.Controls.Add(this.chb_SyncTransaction);
            this.Name = "DmsTransactionSynchronizationSetup";
            this.Size = new System.Drawing.Size(514, 72);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region IAutomationActionSetup members

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            // Stored before the boxes are set, because any assignment below that changes a box
            // fires its handler, which writes the same value back into the settings.
            _settings = settings as DmsTransactionSynchronizationSettings;
            chb_SyncPayables.Checked = _settings.SyncPayables;
            chb_SyncReceivables.Checked = _settings.SyncReceivables;
            chb_SyncTransaction.Checked = _settings.SyncTransaction;

            return new Dictionary<string, Control>() { { "DmsTransactionSynchronization", this } };
        }

        public string? CanSave(AutomationTask task)
        {
            // Null means nothing blocks saving.
            return null;
        }

        #endregion
    }
}
