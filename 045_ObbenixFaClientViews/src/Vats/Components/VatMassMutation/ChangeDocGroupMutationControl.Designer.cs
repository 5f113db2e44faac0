#pragma warning disable format

namespace Obbenix.Fa.Client.Views.Vats.Components.VatMassMutation
{
    partial class ChangeDocGroupMutationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lbl_Mutation;
        private DevExpress.XtraEditors.TextEdit editDocGroup;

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
            this.editDocGroup = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.editDocGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Mutation
            // 
            this.lbl_Mutation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_Mutation.Appearance.Options.UseFont = true;
            this.lbl_Mutation.Location = new System.Drawing.Point(3, 3);
            this.lbl_Mutation.Name = "lbl_Mutation";
            this.lbl_Mutation.Size = new System.Drawing.Size(58, 13);
            this.lbl_Mutation.TabIndex = 5;
            this.lbl_Mutation.Text = "Doc Group";
            // 
            // editDocGroup
            // 
            this.editDocGroup.Location = new System.Drawing.Point(1, 22);
            this.editDocGroup.Name = "editDocGroup";
            this.editDocGroup.Properties.MaxLength = 2;
            this.editDocGroup.Size = new System.Drawing.Size(160, 20);
            this.editDocGroup.TabIndex = 6;
            // 
            // ChangeDocGroupMutationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editDocGroup);
            this.Controls.Add(this.lbl_Mutation);
            this.MinimumSize = new System.Drawing.Size(162, 54);
            this.Name = "ChangeDocGroupMutationControl";
            this.Size = new System.Drawing.Size(162, 54);
            ((System.ComponentModel.ISupportInitialize)(this.editDocGroup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
