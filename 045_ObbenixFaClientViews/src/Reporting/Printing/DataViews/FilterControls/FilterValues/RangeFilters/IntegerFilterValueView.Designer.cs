namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues.RangeFilters
{
    partial class IntegerFilterValueView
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
            textEdit1 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // textEdit1
            // 
            textEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            textEdit1.Location = new System.Drawing.Point(0, 0);
            textEdit1.Name = "textEdit1";
            textEdit1.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEdit1.Properties.MaskSettings.Set("mask", "d");
            textEdit1.Size = new System.Drawing.Size(160, 28);
            textEdit1.TabIndex = 0;
            // 
            // IntegerFilterValueView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(textEdit1);
            Name = "IntegerFilterValueView";
            Size = new System.Drawing.Size(160, 32);
            ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textEdit1;
    }
}
