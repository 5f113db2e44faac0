/*
 * Builds the view's title label and check tree list, applies their localized resource settings,
 * and disposes the component container along with the view.
 */
using System.ComponentModel;

namespace Obbenix.Fa.Client.Views.Vats
{
    partial class VatPreviousPeriodsView
    {
        private IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private Common.Controls.CheckTreeListControl checkTreeListControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not a container exists.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatPreviousPeriodsView));
            this.checkTreeListControl = new Obbenix.Fa.Client.Views.Common.Controls.CheckTreeListControl();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.checkTreeListControl, "checkTreeListControl");
            this.checkTreeListControl.Name = "checkTreeListControl";
            //
            // labelTitle
            //
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // VatPreviousPeriodsView
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("VatPreviousPeriodsView.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkTreeListControl);
            this.Controls.Add(this.labelTitle);
            this.Name = "VatPreviousPeriodsView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
