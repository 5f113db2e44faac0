namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.SectionControls
{
    partial class OffsetControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetControl));
            this.edit_Height = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
            this.edit_OffsetTop = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
            this.edit_Width = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
            this.edit_OffsetLeft = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Height.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_OffsetTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Width.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_OffsetLeft.Properties)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // edit_Height
            // 
            resources.ApplyResources(this.edit_Height, "edit_Height");
            this.edit_Height.Name = "edit_Height";
            this.edit_Height.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edit_Height.Properties.Appearance.Font")));
            this.edit_Height.Properties.Appearance.Options.UseFont = true;
            this.edit_Height.Properties.DisplayFormat.FormatString = "d";
            this.edit_Height.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_Height.Properties.EditFormat.FormatString = "d";
            this.edit_Height.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_Height.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.edit_Height.Properties.MaskSettings.Set("mask", "d");
            this.edit_Height.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // edit_OffsetTop
            // 
            resources.ApplyResources(this.edit_OffsetTop, "edit_OffsetTop");
            this.edit_OffsetTop.Name = "edit_OffsetTop";
            this.edit_OffsetTop.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edit_OffsetTop.Properties.Appearance.Font")));
            this.edit_OffsetTop.Properties.Appearance.Options.UseFont = true;
            this.edit_OffsetTop.Properties.DisplayFormat.FormatString = "d";
            this.edit_OffsetTop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_OffsetTop.Properties.EditFormat.FormatString = "d";
            this.edit_OffsetTop.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_OffsetTop.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.edit_OffsetTop.Properties.MaskSettings.Set("mask", "d");
            this.edit_OffsetTop.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // edit_Width
            // 
            resources.ApplyResources(this.edit_Width, "edit_Width");
            this.edit_Width.Name = "edit_Width";
            this.edit_Width.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edit_Width.Properties.Appearance.Font")));
            this.edit_Width.Properties.Appearance.Options.UseFont = true;
            this.edit_Width.Properties.DisplayFormat.FormatString = "d";
            this.edit_Width.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_Width.Properties.EditFormat.FormatString = "d";
            this.edit_Width.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_Width.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.edit_Width.Properties.MaskSettings.Set("mask", "d");
            this.edit_Width.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // edit_OffsetLeft
            // 
            resources.ApplyResources(this.edit_OffsetLeft, "edit_OffsetLeft");
            this.edit_OffsetLeft.Name = "edit_OffsetLeft";
            this.edit_OffsetLeft.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edit_OffsetLeft.Properties.Appearance.Font")));
            this.edit_OffsetLeft.Properties.Appearance.Options.UseFont = true;
            this.edit_OffsetLeft.Properties.DisplayFormat.FormatString = "d";
            this.edit_OffsetLeft.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_OffsetLeft.Properties.EditFormat.FormatString = "d";
            this.edit_OffsetLeft.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edit_OffsetLeft.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.edit_OffsetLeft.Properties.MaskSettings.Set("mask", "d");
            this.edit_OffsetLeft.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.edit_OffsetLeft);
            this.flowLayoutPanel1.Controls.Add(this.edit_Width);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.edit_OffsetTop);
            this.flowLayoutPanel2.Controls.Add(this.edit_Height);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // OffsetControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("OffsetControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "OffsetControl";
            resources.ApplyResources(this, "$this");
            this.Title = "Offset";
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.edit_Height.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_OffsetTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Width.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_OffsetLeft.Properties)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Common.Controls.LabelTextEdit edit_Height;
        private Common.Controls.LabelTextEdit edit_OffsetTop;
        private Common.Controls.LabelTextEdit edit_Width;
        private Common.Controls.LabelTextEdit edit_OffsetLeft;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    }
}
