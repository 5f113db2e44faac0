namespace Obbenix.Fa.Client.Views.Common.Controls
{
    partial class ControlEmpty
    {
        private System.ComponentModel.IContainer components = null;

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
            SuspendLayout();
            // 
            // ControlEmpty
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ControlEmpty";
            Size = new Size(708, 888);
            ResumeLayout(false);
        }
    }
}
