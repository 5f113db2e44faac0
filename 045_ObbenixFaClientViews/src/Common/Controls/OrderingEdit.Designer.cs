namespace Obbenix.Fa.Client.Views.Common.Controls
{
    partial class OrderingEdit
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
			lblTitle = new DevExpress.XtraEditors.DescriptionLabel();
			orderingLookupEditControl = new Reporting.ReportOptions.Components.OrderingLookupEditControl();
			((System.ComponentModel.ISupportInitialize)(orderingLookupEditControl.Properties)).BeginInit();
			SuspendLayout();
			// 
			// lblTitle
			// 
			lblTitle.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			lblTitle.Appearance.Options.UseFont = true;
			lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Location = new Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(524, 24);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "Title";
			// 
			// orderingLookupEditControl
			// 
			orderingLookupEditControl.Dock = DockStyle.Top;
			orderingLookupEditControl.Location = new Point(0, 24);
			orderingLookupEditControl.Margin = new Padding(0);
			orderingLookupEditControl.MaximumSize = new Size(0, 32);
			orderingLookupEditControl.MinimumSize = new Size(0, 32);
			orderingLookupEditControl.Name = "orderingLookupEditControl";
			orderingLookupEditControl.Properties.AllowMouseWheel = false;
			orderingLookupEditControl.Properties.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			orderingLookupEditControl.Properties.Appearance.Options.UseFont = true;
			orderingLookupEditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			orderingLookupEditControl.Size = new Size(524, 32);
			orderingLookupEditControl.TabIndex = 1;
			// 
			// OrderingEdit
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(orderingLookupEditControl);
			Controls.Add(lblTitle);
			Margin = new Padding(0);
			Name = "OrderingEdit";
			Padding = new Padding(0, 0, 0, 12);
			Size = new Size(524, 68);
			((System.ComponentModel.ISupportInitialize)(orderingLookupEditControl.Properties)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.DescriptionLabel lblTitle;
		private Reporting.ReportOptions.Components.OrderingLookupEditControl orderingLookupEditControl;
	}
}
