namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices
{
    partial class SettingsControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
            this.accountEdit = new Common.Controls.AccountEdit();
            this.orderingEdit = new Common.Controls.OrderingEdit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // accountEdit
            // 
            resources.ApplyResources(this.accountEdit, "accountEdit");
            this.accountEdit.Name = "accountEdit";
            // 
            // orderingEdit
            // 
            resources.ApplyResources(this.orderingEdit, "orderingEdit");
            this.orderingEdit.Name = "orderingEdit";
            // 
            // SettingsControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SettingsControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.orderingEdit);
            this.Controls.Add(this.accountEdit);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "SettingsControl";
            this.Title = "Settings";
            this.Controls.SetChildIndex(this.accountEdit, 0);
            this.Controls.SetChildIndex(this.orderingEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected Common.Controls.AccountEdit accountEdit;
        protected Common.Controls.OrderingEdit orderingEdit;
    }
}
