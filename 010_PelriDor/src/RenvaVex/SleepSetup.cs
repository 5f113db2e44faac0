/*
 * Edits the sleep time of a sleep action with a numeric up-down, and every value change is copied
 * into SleepSettings.SleepTime. Setup loads the stored value into the control and writes it back
 * once.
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
    public class SleepSetup : UserControl, IAutomationActionSetup
    {
        SleepSettings _Settings;

        private System.ComponentModel.IContainer components = null;
        private NumericUpDown ud_SleepTime;
        private Label lbl_Sleep;

        public SleepSetup()
        {
            InitializeComponent();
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
            this.ud_SleepTime = new System.Windows.Forms.NumericUpDown();
            this.lbl_Sleep = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ud_SleepTime)).BeginInit();
            this.SuspendLayout();
            this.ud_SleepTime.Location = new System.Drawing.Point(116, 4);
            this.ud_SleepTime.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.ud_SleepTime.Name = "ud_SleepTime";
            this.ud_SleepTime.Size = new System.Drawing.Size(120, 20);
            this.ud_SleepTime.TabIndex = 11;
            this.ud_SleepTime.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            this.ud_SleepTime.ValueChanged += new System.EventHandler(this.ud_SleePTime_ValueChanged);
            this.lbl_Sleep.Location = new System.Drawing.Point(4, 4);
            this.lbl_Sleep.Name = "lbl_Sleep";
            this.lbl_Sleep.Size = new System.Drawing.Size(106, 20);
            this.lbl_Sleep.TabIndex = 10;
            this.lbl_Sleep.Text = "Sleep time";
            this.lbl_Sleep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ud_SleepTime);
            this.Controls.Add(this.lbl_Sleep);
            this.Name = "SleepSetup";
            this.Size = new System.Drawing.Size(251, 29);
            ((System.ComponentModel.ISupportInitialize)(this.ud_SleepTime)).EndInit();
            this.ResumeLayout(false);
        }

        #region IAutomationActionSetup Members

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> dbs, SetupHelper helper)
        {
            _Settings = settings as SleepSettings;
            // NumericUpDown rejects values outside 0 to 1,000,000,000 with an
            // ArgumentOutOfRangeException. ApplySettings is called afterwards because ValueChanged
            // does not fire when the stored value equals the current one, such as the default
            // 10000.
            ud_SleepTime.Value = _Settings.SleepTime;
            ApplySettings();
            return new Dictionary<string, Control>() { { TzLocalization.CreateText(307056, "Sleep"), this } };
        }

        public string? CanSave(AutomationTask task)
        {
            return null;
        }

        #endregion

        private void ud_SleePTime_ValueChanged(object sender, EventArgs e)
        {
            ApplySettings();
        }

        private void ApplySettings()
        {
            // Skips value changes that happen before Setup has supplied the settings.
            if (_Settings != null)
                _Settings.SleepTime = (int)ud_SleepTime.Value;
        }

    }
}
