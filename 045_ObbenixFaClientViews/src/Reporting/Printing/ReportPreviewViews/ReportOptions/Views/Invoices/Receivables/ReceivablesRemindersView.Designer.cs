namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    partial class ReceivablesRemindersView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Reporting.ReportOptions.Components.RemindersTextsControl remindersTextsControl;
        private Reporting.ReportOptions.Components.RemindersColumnTitlesControl remindersColumnTitlesControl;
        private Reporting.ReportOptions.Components.RemindersRowTitlesControl remindersRowTitlesControl;
        private Components.Invoices.AddressPlaceControl addressPlaceControl;
        private Components.RemindersLevelControl remindersLevelControl;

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
            remindersTextsControl = new Reporting.ReportOptions.Components.RemindersTextsControl();
            remindersColumnTitlesControl = new Reporting.ReportOptions.Components.RemindersColumnTitlesControl();
            remindersRowTitlesControl = new Reporting.ReportOptions.Components.RemindersRowTitlesControl();
            addressPlaceControl = new Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.AddressPlaceControl();
            remindersLevelControl = new Reporting.Printing.ReportPreviewViews.ReportOptions.Components.RemindersLevelControl();
            ((System.ComponentModel.ISupportInitialize)remindersColumnTitlesControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)remindersRowTitlesControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)remindersTextsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)addressPlaceControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)remindersLevelControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // remindersTextsControl
            // 
            remindersTextsControl.Appearance.BackColor = System.Drawing.Color.White;
            remindersTextsControl.Appearance.Options.UseBackColor = true;
            remindersTextsControl.AutoSize = true;
            remindersTextsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            remindersTextsControl.Dock = System.Windows.Forms.DockStyle.Top;
            remindersTextsControl.Location = new System.Drawing.Point(0, 234);
            remindersTextsControl.MaximumSize = new System.Drawing.Size(537, 0);
            remindersTextsControl.MinimumSize = new System.Drawing.Size(537, 0);
            remindersTextsControl.Name = "remindersTextsControl";
            remindersTextsControl.PaddingBottom = 20;
            remindersTextsControl.PaddingSpace = 12;
            remindersTextsControl.PaddingTop = 16;
            remindersTextsControl.Size = new System.Drawing.Size(537, 502);
            remindersTextsControl.SubTitle = "Subtitle";
            remindersTextsControl.TabIndex = 2;
            remindersTextsControl.Title = "Texts";
            remindersTextsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // remindersColumnTitlesControl
            // 
            remindersColumnTitlesControl.Appearance.BackColor = System.Drawing.Color.White;
            remindersColumnTitlesControl.Appearance.Options.UseBackColor = true;
            remindersColumnTitlesControl.AutoSize = true;
            remindersColumnTitlesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            remindersColumnTitlesControl.Dock = System.Windows.Forms.DockStyle.Top;
            remindersColumnTitlesControl.Location = new System.Drawing.Point(0, 736);
            remindersColumnTitlesControl.MaximumSize = new System.Drawing.Size(537, 0);
            remindersColumnTitlesControl.MinimumSize = new System.Drawing.Size(537, 0);
            remindersColumnTitlesControl.Name = "remindersColumnTitlesControl";
            remindersColumnTitlesControl.PaddingBottom = 20;
            remindersColumnTitlesControl.PaddingSpace = 12;
            remindersColumnTitlesControl.PaddingTop = 16;
            remindersColumnTitlesControl.TabIndex = 3;
            remindersColumnTitlesControl.Title = "Column titles";
            remindersColumnTitlesControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // remindersRowTitlesControl
            // 
            remindersRowTitlesControl.Appearance.BackColor = System.Drawing.Color.White;
            remindersRowTitlesControl.Appearance.Options.UseBackColor = true;
            remindersRowTitlesControl.AutoSize = true;
            remindersRowTitlesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            remindersRowTitlesControl.Dock = System.Windows.Forms.DockStyle.Top;
            remindersRowTitlesControl.Location = new System.Drawing.Point(0, 1236);
            remindersRowTitlesControl.MaximumSize = new System.Drawing.Size(537, 0);
            remindersRowTitlesControl.MinimumSize = new System.Drawing.Size(537, 0);
            remindersRowTitlesControl.Name = "remindersRowTitlesControl";
            remindersRowTitlesControl.PaddingBottom = 20;
            remindersRowTitlesControl.PaddingSpace = 12;
            remindersRowTitlesControl.PaddingTop = 16;
            remindersRowTitlesControl.TabIndex = 4;
            remindersRowTitlesControl.Title = "Row titles";
            remindersRowTitlesControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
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
            // remindersLevelControl
            // 
            remindersLevelControl.Appearance.BackColor = System.Drawing.Color.White;
            remindersLevelControl.Appearance.Options.UseBackColor = true;
            remindersLevelControl.AutoSize = true;
            remindersLevelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            remindersLevelControl.Dock = System.Windows.Forms.DockStyle.Top;
            remindersLevelControl.Location = new System.Drawing.Point(0, 102);
            remindersLevelControl.MaximumSize = new System.Drawing.Size(537, 0);
            remindersLevelControl.MinimumSize = new System.Drawing.Size(537, 0);
            remindersLevelControl.Name = "remindersLevelControl";
            remindersLevelControl.PaddingBottom = 20;
            remindersLevelControl.PaddingSpace = 12;
            remindersLevelControl.PaddingTop = 16;
            remindersLevelControl.Size = new System.Drawing.Size(537, 132);
            remindersLevelControl.SubTitle = "Some description";
            remindersLevelControl.TabIndex = 1;
            remindersLevelControl.Title = "Reminder level";
            remindersLevelControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // ReceivablesRemindersView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(remindersRowTitlesControl);
            Controls.Add(remindersColumnTitlesControl);
            Controls.Add(remindersTextsControl);
            Controls.Add(remindersLevelControl);
            Controls.Add(addressPlaceControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "ReceivablesRemindersView";
            Size = new System.Drawing.Size(537, 736);
            ((System.ComponentModel.ISupportInitialize)remindersColumnTitlesControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)remindersRowTitlesControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)remindersTextsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)addressPlaceControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)remindersLevelControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
