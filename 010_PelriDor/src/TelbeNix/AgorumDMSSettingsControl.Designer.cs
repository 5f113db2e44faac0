namespace TelbeNix
{
    partial class AgorumDMSSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_SearchPattern = new System.Windows.Forms.TextBox();
            this.cmb_Fields = new PelriDor.TzComboBox();
            this.lbl_IdField = new PelriDor.TzLabel();
            this.lbl_SearchPattern = new PelriDor.TzLabel();
            this.SuspendLayout();
            // 
            // tb_SearchPattern
            // 
            this.tb_SearchPattern.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_SearchPattern.Location = new System.Drawing.Point(153, 0);
            this.tb_SearchPattern.Name = "tb_SearchPattern";
            this.tb_SearchPattern.Size = new System.Drawing.Size(303, 20);
            this.tb_SearchPattern.TabIndex = 0;
            this.tb_SearchPattern.TextChanged += new System.EventHandler(this.tb_SearchPattern_TextChanged);
            // 
            // cmb_Fields
            // 
                this.cmb_Fields.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Fields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Fields.FormattingEnabled = true;
            this.cmb_Fields.IsLocalizableItems = true;
            this.cmb_Fields.Location = new System.Drawing.Point(153, 26);
            this.cmb_Fields.Name = "cmb_Fields";
            this.cmb_Fields.Size = new System.Drawing.Size(303, 21);
            this.cmb_Fields.TabIndex = 3;
            this.cmb_Fields.SelectedIndexChanged += new System.EventHandler(this.cmb_Fields_SelectedIndexChanged);
            // 
            // lbl_IdField
            // 
            this.lbl_IdField.AutoEllipsis = true;
            this.lbl_IdField.AutoSize = true;
            this.lbl_IdField.Location = new System.Drawing.Point(3, 30);
            this.lbl_IdField.Name = "lbl_IdField";
            this.lbl_IdField.Size = new System.Drawing.Size(41, 13);
            this.lbl_IdField.TabIndex = 2;
            this.lbl_IdField.Text = "Id Field";
            this.lbl_IdField.TextID = 0;
            this.lbl_IdField.TooltipText = "";
            // 
            // lbl_SearchPattern
            // 
            this.lbl_SearchPattern.AutoEllipsis = true;
            this.lbl_SearchPattern.AutoSize = true;
            this.lbl_SearchPattern.Location = new System.Drawing.Point(3, 3);
            this.lbl_SearchPattern.Name = "lbl_SearchPatter";
            this.lbl_SearchPattern.Size = new System.Drawing.Size(78, 13);
            this.lbl_SearchPattern.TabIndex = 1;
            this.lbl_SearchPattern.Text = "Search Pattern";
            this.lbl_SearchPattern.TextID = 0;
            this.lbl_SearchPattern.TooltipText = "";
            // 
            // AgorumDMSSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmb_Fields);
            this.Controls.Add(this.lbl_IdField);
            this.Controls.Add(this.lbl_SearchPattern);
            this.Controls.Add(this.tb_SearchPattern);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AgorumDMSSettingsControl";
            this.Size = new System.Drawing.Size(459, 50);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tb_SearchPattern;
        private PelriDor.TzLabel lbl_SearchPattern;
        private PelriDor.TzLabel lbl_IdField;
        private PelriDor.TzComboBox cmb_Fields;
    }
}
