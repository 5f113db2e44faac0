/*
 * A user control with no UI of its own that passes a configured or not-configured flag to
 * SettingsConfigured subscribers whenever FireEventConfigured is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeNix
{
    public class DMSCustomSettingsControl : UserControl
    {
        private IContainer components = null;

        public event Action<bool> SettingsConfigured;

        public DMSCustomSettingsControl()
        {
            InitializeComponent();
        }

        public void FireEventConfigured(bool value)
        {
            // The null-conditional call does nothing when no handler is attached.
            SettingsConfigured?.Invoke(value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
