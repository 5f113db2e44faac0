#pragma warning disable format

namespace Obbenix.Fa.Client.Views.Vats.Components.VatMassMutation
{
    partial class ChangeVatMutationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lbl_Mutation;
        private DevExpress.XtraEditors.TextEdit editCurrentVat;
        private Common.Controls.ObbenixLookUpEdit editNewVat;
        private DevExpress.XtraEditors.LabelControl labelControl1;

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
            this.editCurrentVat = new DevExpress.XtraEditors.TextEdit();
            this.editNewVat = new Common.Controls.ObbenixLookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.editCurrentVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNewVat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Mutation
            // 
            this.lbl_Mutation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_Mutation.Appearance.Options.UseFont = true;
            this.lbl_Mutation.Location = new System.Drawing.Point(3, 3);
            this.lbl_Mutation.Name = "lbl_Mutation";
            this.lbl_Mutation.Size = new System.Drawing.Size(65, 13);
            this.lbl_Mutation.TabIndex = 5;
            this.lbl_Mutation.Text = "Current Vat";
            // 
            // editCurrentVat
            // 
            this.editCurrentVat.Location = new System.Drawing.Point(1, 22);
            this.editCurrentVat.Name = "editCurrentVat";
            this.editCurrentVat.Size = new System.Drawing.Size(160, 20);
            this.editCurrentVat.TabIndex = 6;
            this.editCurrentVat.ReadOnly = true;
            // 
            // editNewVat
            // 
            this.editNewVat.Location = new System.Drawing.Point(168, 22);
            this.editNewVat.Name = "editNewVat";
            this.editNewVat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editNewVat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code", 60),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 120),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Rate", "Rate", 60),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Quote", "Quote", 60)});
            this.editNewVat.Properties.PopupWidth = 600;
            this.editNewVat.Size = new System.Drawing.Size(160, 20);
            this.editNewVat.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(168, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(45, 13);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "New Vat";
            // 
            // ChangeVatMutationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editNewVat);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.editCurrentVat);
            this.Controls.Add(this.lbl_Mutation);
            this.MinimumSize = new System.Drawing.Size(328, 54);
            this.Name = "ChangeVatMutationControl";
            this.Size = new System.Drawing.Size(330, 54);
            ((System.ComponentModel.ISupportInitialize)(this.editCurrentVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNewVat.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
