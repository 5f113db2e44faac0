namespace Obbenix.Fa.Client.Views.Common.Controls
{
	partial class CategoryEdit
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryEdit));
			this.panelControl = new DevExpress.XtraEditors.PanelControl();
			this.btnLocalize = new LocalizeButton();
			this.lbl_Category = new DevExpress.XtraEditors.LabelControl();
			this.cb_Category = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
			this.panelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cb_Category.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl
			// 
			this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl.Controls.Add(this.btnLocalize);
			this.panelControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl.Location = new System.Drawing.Point(229, 0);
			this.panelControl.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new System.Drawing.Size(36, 68);
			this.panelControl.TabIndex = 2;
			// 
			// btnLocalize
			// 
			this.btnLocalize.Appearance.Options.UseTextOptions = true;
			this.btnLocalize.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.btnLocalize.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.btnLocalize.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.MiddleCenter;
			this.btnLocalize.ImageOptions.ImageToTextIndent = 0;
			this.btnLocalize.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnLocalize.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnLocalize.ImageOptions.SvgImage")));
			this.btnLocalize.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
			this.btnLocalize.Location = new System.Drawing.Point(4, 24);
			this.btnLocalize.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnLocalize.MaximumSize = new System.Drawing.Size(32, 32);
			this.btnLocalize.MinimumSize = new System.Drawing.Size(32, 32);
			this.btnLocalize.Name = "btnLocalize";
			this.btnLocalize.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
			this.btnLocalize.Size = new System.Drawing.Size(32, 32);
			this.btnLocalize.TabIndex = 0;
			// 
			// lbl_Category
			// 
			this.lbl_Category.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbl_Category.Appearance.Options.UseFont = true;
			this.lbl_Category.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_Category.Location = new System.Drawing.Point(0, 0);
			this.lbl_Category.Margin = new System.Windows.Forms.Padding(0);
			this.lbl_Category.MaximumSize = new System.Drawing.Size(200, 24);
			this.lbl_Category.MinimumSize = new System.Drawing.Size(200, 24);
			this.lbl_Category.Name = "lbl_Category";
			this.lbl_Category.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lbl_Category.Size = new System.Drawing.Size(200, 24);
			this.lbl_Category.TabIndex = 0;
			this.lbl_Category.Text = "Category";
			// 
			// cb_Category
			// 
			this.cb_Category.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cb_Category.Location = new System.Drawing.Point(0, 24);
			this.cb_Category.Name = "cb_Category";
			this.cb_Category.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10.5F);
			this.cb_Category.Properties.Appearance.Options.UseFont = true;
			this.cb_Category.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			this.cb_Category.Size = new System.Drawing.Size(229, 26);
			this.cb_Category.TabIndex = 1;
			// 
			// CategoryEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cb_Category);
			this.Controls.Add(this.lbl_Category);
			this.Controls.Add(this.panelControl);
			this.MinimumSize = new System.Drawing.Size(265, 68);
			this.Name = "CategoryEdit";
			this.Size = new System.Drawing.Size(265, 68);
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
			this.panelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cb_Category.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        private DevExpress.XtraEditors.PanelControl panelControl;
        private LocalizeButton btnLocalize;
        private DevExpress.XtraEditors.LabelControl lbl_Category;
        private DevExpress.XtraEditors.ComboBoxEdit cb_Category;
    }
}
