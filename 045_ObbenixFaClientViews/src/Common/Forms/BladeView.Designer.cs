namespace Obbenix.Fa.Client.Views.Common.Forms
{
    partial class BladeView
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
            if (disposing)
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BladeView));
            this.panelControlTop = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new ObbenixCloseButton();
            this.labelBladeName = new DevExpress.XtraEditors.LabelControl();
            this.lbl_Title = new DevExpress.XtraEditors.LabelControl();
            this.btn_OK = new Controls.ObbenixSimpleButton();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.panelMainBarBottom = new System.Windows.Forms.Panel();
            this.panelMainBarBottomLine = new System.Windows.Forms.Panel();
            this.TemplatePanel = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTop)).BeginInit();
            this.panelControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            this.panelMainBarBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlTop
            // 
            this.panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTop.Controls.Add(this.btnClose);
            this.panelControlTop.Controls.Add(this.labelBladeName);
            this.panelControlTop.Controls.Add(this.lbl_Title);
            this.panelControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlTop.Location = new System.Drawing.Point(24, 24);
            this.panelControlTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlTop.Name = "panelControlTop";
            this.panelControlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.panelControlTop.Size = new System.Drawing.Size(441, 66);
            this.panelControlTop.TabIndex = 7;
            this.panelControlTop.TabStop = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.btnClose.Appearance.Options.UseBackColor = true;
            this.btnClose.Appearance.Options.UseForeColor = true;
            this.btnClose.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnClose.ImageOptions.SvgImage")));
            this.btnClose.Location = new System.Drawing.Point(409, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.btnClose.Size = new System.Drawing.Size(32, 32);
            this.btnClose.TabIndex = 5;
            // 
            // labelBladeName
            // 
            this.labelBladeName.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBladeName.Appearance.Options.UseFont = true;
            this.labelBladeName.Location = new System.Drawing.Point(0, 0);
            this.labelBladeName.Margin = new System.Windows.Forms.Padding(0);
            this.labelBladeName.MaximumSize = new System.Drawing.Size(0, 32);
            this.labelBladeName.MinimumSize = new System.Drawing.Size(0, 32);
            this.labelBladeName.Name = "labelBladeName";
            this.labelBladeName.Size = new System.Drawing.Size(47, 32);
            this.labelBladeName.TabIndex = 1;
            this.labelBladeName.Text = "Title";
            // 
            // lbl_Title
            // 
            this.lbl_Title.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbl_Title.Appearance.Options.UseFont = true;
            this.lbl_Title.Location = new System.Drawing.Point(0, 32);
            this.lbl_Title.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_Title.MinimumSize = new System.Drawing.Size(0, 16);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(40, 16);
            this.lbl_Title.TabIndex = 3;
            this.lbl_Title.Text = "Subtitle";
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_OK.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(108)))), ((int)(((byte)(189)))));
            this.btn_OK.Appearance.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.btn_OK.Appearance.Options.UseBackColor = true;
            this.btn_OK.Appearance.Options.UseFont = true;
            this.btn_OK.Location = new System.Drawing.Point(0, 29);
            this.btn_OK.Margin = new System.Windows.Forms.Padding(0);
            this.btn_OK.MaximumSize = new System.Drawing.Size(100, 32);
            this.btn_OK.MinimumSize = new System.Drawing.Size(100, 32);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btn_OK.Size = new System.Drawing.Size(100, 32);
            this.btn_OK.TabIndex = 8;
            this.btn_OK.Text = "Ok";
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.panelMainBarBottom);
            this.panelControlBottom.Controls.Add(this.btn_OK);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(24, 513);
            this.panelControlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.panelControlBottom.Size = new System.Drawing.Size(441, 61);
            this.panelControlBottom.TabIndex = 9;
            // 
            // panelMainBarBottom
            // 
            this.panelMainBarBottom.Controls.Add(this.panelMainBarBottomLine);
            this.panelMainBarBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainBarBottom.Location = new System.Drawing.Point(0, 16);
            this.panelMainBarBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelMainBarBottom.Name = "panelMainBarBottom";
            this.panelMainBarBottom.Size = new System.Drawing.Size(441, 1);
            this.panelMainBarBottom.TabIndex = 9;
            // 
            // panelMainBarBottomLine
            // 
            this.panelMainBarBottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelMainBarBottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMainBarBottomLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelMainBarBottomLine.Location = new System.Drawing.Point(0, 0);
            this.panelMainBarBottomLine.Margin = new System.Windows.Forms.Padding(0);
            this.panelMainBarBottomLine.Name = "panelMainBarBottomLine";
            this.panelMainBarBottomLine.Size = new System.Drawing.Size(441, 1);
            this.panelMainBarBottomLine.TabIndex = 0;
            // 
            // TemplatePanel
            // 
            this.TemplatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TemplatePanel.Location = new System.Drawing.Point(24, 90);
            this.TemplatePanel.Margin = new System.Windows.Forms.Padding(0);
            this.TemplatePanel.Name = "TemplatePanel";
            this.TemplatePanel.Size = new System.Drawing.Size(441, 423);
            this.TemplatePanel.TabIndex = 10;
            // 
            // BladeView
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TemplatePanel);
            this.Controls.Add(this.panelControlBottom);
            this.Controls.Add(this.panelControlTop);
            this.Name = "BladeView";
            this.Padding = new System.Windows.Forms.Padding(24);
            this.Size = new System.Drawing.Size(489, 598);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTop)).EndInit();
            this.panelControlTop.ResumeLayout(false);
            this.panelControlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            this.panelMainBarBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.XtraScrollableControl TemplatePanel;
        private System.Windows.Forms.Panel panelMainBarBottom;
        private System.Windows.Forms.Panel panelMainBarBottomLine;
    }
}
