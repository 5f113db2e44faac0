namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls
{
    partial class ProjectButtonEditControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectButtonEditControl));
            buttonEdit = new DevExpress.XtraEditors.ButtonEdit();
            lblItems = new DevExpress.XtraEditors.DescriptionLabel();

            ((System.ComponentModel.ISupportInitialize)buttonEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // buttonEdit
            // 
            resources.ApplyResources(buttonEdit, "buttonEdit");
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Properties.Appearance.Font = ((System.Drawing.Font)resources.GetObject("buttonEdit.Properties.Appearance.Font"));
            buttonEdit.Properties.Appearance.Options.UseFont = true;
            buttonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEdit.Properties.ReadOnly = true;
            // 
            // lblItems
            // 
            lblItems.AllowHtmlString = true;
            lblItems.Appearance.Font = ((System.Drawing.Font)resources.GetObject("lblItems.Appearance.Font"));
            lblItems.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblItems, "lblItems");
            lblItems.Name = "lblItems";
            // 
            // ProjectButtonEditControl
            // 
            Appearance.BackColor = ((System.Drawing.Color)resources.GetObject("ProjectButtonEditControl.Appearance.BackColor"));
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(buttonEdit);
            Controls.Add(lblItems);
            Name = "ProjectButtonEditControl";
            SubTitle = "Project selection";
            Title = "Projects";
            Controls.SetChildIndex(lblItems, 0);
            Controls.SetChildIndex(buttonEdit, 0);
            ((System.ComponentModel.ISupportInitialize)buttonEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit buttonEdit;
        private DevExpress.XtraEditors.DescriptionLabel lblItems;
    }
}
