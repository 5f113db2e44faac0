/*
 * Designer half of the localizable memo control: a fill-docked labelled memo editor sits left of a
 * borderless, 36-pixel-wide panel docked right, which holds a fixed 32x32 localize button with an
 * SVG image. Layout is suspended while the children are set up and resumed once at the end.
 */
namespace Obbenix.Fa.Client.Views.Common.Controls
{
    partial class LocMemoEdit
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
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocMemoEdit));
            btnLocalize = new LocalizeButton();
            memoEdit = new LabelMemoEdit();
            panelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)memoEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoEdit.Properties).BeginInit();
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
            // memoEdit
            // 
            memoEdit.AutoSize = true;
            memoEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            memoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            memoEdit.EditHeight = 72;
            memoEdit.Location = new System.Drawing.Point(0, 0);
            memoEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            memoEdit.MinimumSize = new System.Drawing.Size(100, 96);
            memoEdit.Name = "memoEdit";
            memoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
            memoEdit.Properties.Appearance.Options.UseFont = true;
            memoEdit.Size = new System.Drawing.Size(229, 96);
            memoEdit.TabIndex = 0;
            memoEdit.Title = "Title";
            // 
            // panelControl
            // 
            panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl.Controls.Add(btnLocalize);
            panelControl.Dock = System.Windows.Forms.DockStyle.Right;
            panelControl.Location = new System.Drawing.Point(229, 0);
            panelControl.Margin = new System.Windows.Forms.Padding(0);
            panelControl.Name = "panelControl";
            panelControl.Size = new System.Drawing.Size(36, 96);
            panelControl.TabIndex = 2;
            // 
            // LocMemoEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            Controls.Add(memoEdit);
            Controls.Add(panelControl);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(265, 0);
            Name = "LocMemoEdit";
            Size = new System.Drawing.Size(265, 96);
            ((System.ComponentModel.ISupportInitialize)memoEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl).EndInit();
            panelControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private LocalizeButton btnLocalize;
        private LabelMemoEdit memoEdit;
        private DevExpress.XtraEditors.PanelControl panelControl;
    }
}
