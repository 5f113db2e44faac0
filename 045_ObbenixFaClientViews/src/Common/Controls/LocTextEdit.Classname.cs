/*
 * Designer half of the localizable single-line control. It has the same layout as the memo
 * variant, but is 56 pixels high and has the text editor's auto height turned off. Disposal also
 * detaches the handler that follows application skin changes.
 */
namespace Obbenix.Fa.Client.Views.Common.Controls
{
    partial class LocTextEdit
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
            if (disposing ) {
                // The default look-and-feel is application-wide, so without this unsubscription it
                // would keep the disposed control referenced and keep calling its colour update.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocTextEdit));
            btnLocalize = new LocalizeButton();
            textEdit = new LabelTextEdit();
            panelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)textEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).BeginInit();
            panelControl.SuspendLayout();
            SuspendLayout();
            // 
            // btnLocalize
            // 
            btnLocalize.Appearance.Options.UseTextOptions = true;
            btnLocalize.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            btnLocalize.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            btnLocalize.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnLocalize.ImageOptions.ImageToTextIndent = 0;
            btnLocalize.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnLocalize.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnLocalize.ImageOptions.SvgImage");
            btnLocalize.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            btnLocalize.Location = new System.Drawing.Point(4, 24);
            btnLocalize.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            btnLocalize.MaximumSize = new System.Drawing.Size(32, 32);
            btnLocalize.MinimumSize = new System.Drawing.Size(32, 32);
            btnLocalize.Name = "btnLocalize";
            btnLocalize.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btnLocalize.Size = new System.Drawing.Size(32, 32);
            btnLocalize.TabIndex = 1;
            // 
            // textEdit
            // 
            textEdit.AutoSize = true;
            textEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            textEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            textEdit.Location = new System.Drawing.Point(0, 0);
            textEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            textEdit.MaxTextLength = 0;
            textEdit.MinimumSize = new System.Drawing.Size(100, 56);
            textEdit.Name = "textEdit";
            textEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            textEdit.Properties.Appearance.Options.UseFont = true;
            textEdit.Properties.AutoHeight = false;
            textEdit.Size = new System.Drawing.Size(229, 56);
            textEdit.TabIndex = 0;
            textEdit.Title = "Title";
            // 
            // panelControl
            // 
            panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl.Controls.Add(btnLocalize);
            panelControl.Dock = System.Windows.Forms.DockStyle.Right;
            panelControl.Location = new System.Drawing.Point(229, 0);
            panelControl.Margin = new System.Windows.Forms.Padding(0);
            panelControl.Name = "panelControl";
            panelControl.Size = new System.Drawing.Size(36, 56);
            panelControl.TabIndex = 2;
            // 
            // LocTextEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            Controls.Add(textEdit);
            Controls.Add(panelControl);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(265, 0);
            Name = "LocTextEdit";
            Size = new System.Drawing.Size(265, 56);
            ((System.ComponentModel.ISupportInitialize)textEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).EndInit();
            panelControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private LocalizeButton btnLocalize;
        private LabelTextEdit textEdit;
        private DevExpress.XtraEditors.PanelControl panelControl;
    }
}
