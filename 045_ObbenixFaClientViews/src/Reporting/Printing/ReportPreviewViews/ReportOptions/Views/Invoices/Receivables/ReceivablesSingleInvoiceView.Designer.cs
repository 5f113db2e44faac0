namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    partial class ReceivablesSingleInvoiceView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Components.Invoices.AddressPlaceControl addressPlaceControl;
        private Reporting.ReportOptions.Components.TextsControl textsControl;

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
            addressPlaceControl = new Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.AddressPlaceControl();
            textsControl = new Reporting.ReportOptions.Components.TextsControl();
            ((System.ComponentModel.ISupportInitialize)addressPlaceControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // addressPlaceControl
            // 
            addressPlaceControl.Appearance.BackColor = System.Drawing.Color.White;
            addressPlaceControl.Appearance.Options.UseBackColor = true;
            addressPlaceControl.AutoSize = true;
            addressPlaceControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            addressPlaceControl.Dock = System.Windows.Forms.DockStyle.Top;
            addressPlaceControl.Location = new System.Drawing.Point(0, 0);
            addressPlaceControl.MaximumSize = new System.Drawing.Size(537, 0);
            addressPlaceControl.MinimumSize = new System.Drawing.Size(537, 0);
            addressPlaceControl.Name = "addressPlaceControl";
            addressPlaceControl.PaddingBottom = 14;
            addressPlaceControl.PaddingSpace = 12;
            addressPlaceControl.PaddingTop = 16;
            addressPlaceControl.Size = new System.Drawing.Size(537, 102);
            addressPlaceControl.SubTitle = " ";
            addressPlaceControl.TabIndex = 0;
            addressPlaceControl.Title = "Address place";
            addressPlaceControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // textsControl
            // 
            textsControl.Appearance.BackColor = System.Drawing.Color.White;
            textsControl.Appearance.Options.UseBackColor = true;
            textsControl.AutoSize = true;
            textsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            textsControl.Dock = System.Windows.Forms.DockStyle.Top;
            textsControl.Location = new System.Drawing.Point(0, 102);
            textsControl.MaximumSize = new System.Drawing.Size(537, 0);
            textsControl.MinimumSize = new System.Drawing.Size(537, 0);
            textsControl.Name = "textsControl";
            textsControl.PaddingBottom = 8;
            textsControl.PaddingSpace = 12;
            textsControl.PaddingTop = 16;
            textsControl.Size = new System.Drawing.Size(537, 528);
            textsControl.SubTitle = "Subtitle";
            textsControl.TabIndex = 1;
            textsControl.Title = "Texts";
            textsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // ReceivablesSingleInvoiceView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(textsControl);
            Controls.Add(addressPlaceControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "ReceivablesSingleInvoiceView";
            Size = new System.Drawing.Size(537, 630);
            ((System.ComponentModel.ISupportInitialize)addressPlaceControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)textsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
