namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    partial class PartnerControl
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartnerControl));
            lookUpPartner = new Common.Controls.ObbenixLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)lookUpPartner.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // lookUpPartner
            // 
            resources.ApplyResources(lookUpPartner, "lookUpPartner");
            lookUpPartner.Name = "lookUpPartner";
            // 
            // 
            // 
            lookUpPartner.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lookUpPartner.Properties.Appearance.Font");
            lookUpPartner.Properties.Appearance.Options.UseFont = true;
            lookUpPartner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpPartner.Properties.Buttons"))) });
            lookUpPartner.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpPartner.Properties.Columns"), resources.GetString("lookUpPartner.Properties.Columns1")), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpPartner.Properties.Columns2"), resources.GetString("lookUpPartner.Properties.Columns3")), new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpPartner.Properties.Columns4"), resources.GetString("lookUpPartner.Properties.Columns5")) });
            lookUpPartner.Properties.DisplayMember = "Name";
            lookUpPartner.Properties.ValueMember = "Id";
            // 
            // PartnerControl
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("PartnerControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            Controls.Add(lookUpPartner);
            Name = "PartnerControl";
            resources.ApplyResources(this, "$this");
            SubTitle = "Partner";
            Title = "Partner";
            Controls.SetChildIndex(lookUpPartner, 0);
            ((System.ComponentModel.ISupportInitialize)lookUpPartner.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
        private Common.Controls.ObbenixLookUpEdit lookUpPartner;

        #endregion

    }
}
