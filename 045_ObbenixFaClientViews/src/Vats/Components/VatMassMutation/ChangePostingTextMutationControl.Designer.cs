namespace Obbenix.Fa.Client.Views.Vats.Components.VatMassMutation
{
    partial class ChangePostingTextMutationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lbl_Mutation;
        private DevExpress.XtraEditors.TextEdit editText;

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
            this.lbl_Mutation = new DevExpress.XtraEditors.LabelControl();
            this.editText = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.editText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Mutation
            // 
            this.lbl_Mutation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_Mutation.Appearance.Options.UseFont = true;
            this.lbl_Mutation.Location = new System.Drawing.Point(3, 3);
            this.lbl_Mutation.Name = "lbl_Mutation";
            this.lbl_Mutation.Size = new System.Drawing.Size(71, 13);
            this.lbl_Mutation.TabIndex = 5;
            this.lbl_Mutation.Text = "Posting Text";
            // 
            // editText
            // 
            this.editText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editText.Location = new System.Drawing.Point(1, 22);
            this.editText.Name = "editText";
            this.editText.Size = new System.Drawing.Size(478, 28);
            this.editText.TabIndex = 6;
            // 
            // ChangePostingTextMutationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editText);
            this.Controls.Add(this.lbl_Mutation);
            this.MinimumSize = new System.Drawing.Size(400, 54);
            this.Name = "ChangePostingTextMutationControl";
            this.Size = new System.Drawing.Size(480, 54);
            ((System.ComponentModel.ISupportInitialize)(this.editText.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
