namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices
{
    partial class PaymentRunButtonEditControl
    {
        /// <summary> 
        /// Die nötige Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentRunButtonEditControl));
            this.buttonEditPR = new DevExpress.XtraEditors.ButtonEdit();
            this.lblPaymentRun = new DevExpress.XtraEditors.DescriptionLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEditPR
            // 
            resources.ApplyResources(this.buttonEditPR, "buttonEditPR");
            this.buttonEditPR.Name = "buttonEditPR";
            this.buttonEditPR.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("buttonEditPR.Properties.Appearance.Font")));
            this.buttonEditPR.Properties.Appearance.Options.UseFont = true;
            this.buttonEditPR.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditPR.Properties.ReadOnly = true;
            // 
            // lblPaymentRun
            // 
            this.lblPaymentRun.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblPaymentRun.Appearance.Font")));
            this.lblPaymentRun.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblPaymentRun, "lblPaymentRun");
            this.lblPaymentRun.Name = "lblPaymentRun";
            // 
            // PaymentRunButtonEditControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PaymentRunButtonEditControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonEditPR);
            this.Controls.Add(this.lblPaymentRun);
            this.Name = "PaymentRunButtonEditControl";
            this.SubTitle = "Payment run";
            this.Title = "Payment run";
            this.Controls.SetChildIndex(this.lblPaymentRun, 0);
            this.Controls.SetChildIndex(this.buttonEditPR, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.ButtonEdit buttonEditPR;
        private DevExpress.XtraEditors.DescriptionLabel lblPaymentRun;
    }
}
