/*
 * Lets a currency synchronization task choose between daily and average monthly exchange rates.
 * Both radio buttons share one handler that copies rb_Daily.Checked into
 * SyncCurrencySettings.IsDailyRate. Setup loads the stored choice, and CanSave requires the task
 * to have a client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelbeNix.Automation;
using PelriDor;
using IxtaVik;

namespace RenvaVex
{
    public class SyncCurrencySetup : UserControl, IAutomationActionSetup
    {
        SyncCurrencySettings _settings;

        private System.ComponentModel.IContainer components = null;
        private TzGroupBox gb_RateKind;
        private TzRadioButton rb_Daily;
        private TzRadioButton rb_Monthly;

        public SyncCurrencySetup()
        {
            InitializeComponent();
            gb_RateKind.TextID = 307029;
            rb_Daily.TextID = 301102;
            rb_Monthly.TextID = 301103;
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
            this.gb_RateKind = new PelriDor.TzGroupBox();
            this.rb_Daily = new PelriDor.TzRadioButton();
            this.rb_Monthly = new PelriDor.TzRadioButton();
            this.gb_RateKind.SuspendLayout();
            this.SuspendLayout();
            this.gb_RateKind.Controls.Add(this.rb_Daily);
            this.gb_RateKind.Controls.Add(this.rb_Monthly);
            this.gb_RateKind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_RateKind.Location = new System.Drawing.Point(0, 0);
            this.gb_RateKind.Name = "gb_RateKind";
            this.gb_RateKind.Size = new System.Drawing.Size(514, 90);
            this.gb_RateKind.TabIndex = 1;
            this.gb_RateKind.TabStop = false;
            this.gb_RateKind.Text = "Update Rates";
            this.rb_Daily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_Daily.Location = new System.Drawing.Point(9, 44);
            this.rb_Daily.Name = "rb_Daily";
            this.rb_Daily.Size = new System.Drawing.Size(499, 24);
            this.rb_Daily.TabIndex = 1;
            this.rb_Daily.Text = "Daily Rates";
            this.rb_Daily.TextID = 0;
            this.rb_Daily.UseVisualStyleBackColor = true;
            this.rb_Daily.CheckedChanged += new System.EventHandler(this.rb_Daily_CheckedChanged);
            this.rb_Monthly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_Monthly.Checked = true;
            this.rb_Monthly.Location = new System.Drawing.Point(9, 20);
            this.rb_Monthly.Name = "rb_Monthly";
            this.rb_Monthly.Size = new System.Drawing.Size(499, 18);
            this.rb_Monthly.TabIndex = 0;
            this.rb_Monthly.Text = "Average Monthly Rates";
            this.rb_Monthly.TextID = 0;
            this.rb_Monthly.UseVisualStyleBackColor = true;
            this.rb_Monthly.CheckedChanged += new System.EventHandler(this.rb_Daily_CheckedChanged);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_RateKind);
            this.Name = "SyncCurrencySetup";
            this.Size = new System.Drawing.Size(514, 90);
            this.gb_RateKind.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region IAutomationActionSetup members

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            _settings = settings as SyncCurrencySettings;
            // Both buttons are set explicitly so the pair matches the stored flag. With
            // IsDailyRate true, Daily is checked, Monthly is cleared, and the shared handler
            // writes true back.
            rb_Daily.Checked = _settings.IsDailyRate;
            rb_Monthly.Checked = !_settings.IsDailyRate;
            return new Dictionary<string, Control>() { { TzLocalization.CreateText(307006, "Currency"), this } };
        }

        /// <summary>
        /// Reads rb_Daily whichever button raised the event, so switching to Monthly stores false.
        /// It dereferences _settings, which Setup must have assigned first.
        /// </summary>
        private void rb_Daily_CheckedChanged(object sender, EventArgs e) => _settings.IsDailyRate = rb_Daily.Checked;


        public string? CanSave(AutomationTask task)
        {
            // A task without any client gets this localized message, which blocks saving.
            if (!task.IsHaveAnyClient)
                return TzLocalization.CreateText(307027, "This task require client, please select one");
            return null;
        }

        #endregion


    }
}
