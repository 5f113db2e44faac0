/*
 * Setup page for a pending-documents action that has no editable fields. Setup only keeps the
 * settings reference and returns this empty control under a fixed caption, and CanSave never
 * blocks saving.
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
    public class DMSPendingDocumentsSetup : UserControl, IAutomationActionSetup
    {
        DMSPendingDocumentsSettings _settings;
        TzHelpProvider helpProvider;

        private System.ComponentModel.IContainer components = null;

        public DMSPendingDocumentsSetup()
        {
            InitializeComponent();
            helpProvider = new TzHelpProvider();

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
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RetreiveDMSPendingDocumentsSetup";
            this.Size = new System.Drawing.Size(454, 74);
            this.ResumeLayout(false);
        }

        #region IAutomationActionSetup members

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            _settings = settings as DMSPendingDocumentsSettings;
            // The dictionary key is the page caption, and the value is the control shown under it.
            return new Dictionary<string, Control>() { { "DMS Pending Documents", this } };
        }

        public string? CanSave(AutomationTask task)
        {
            // Null raises no objection to saving, since no setting here needs checking.
            return null;
        }

        #endregion
    }
}
