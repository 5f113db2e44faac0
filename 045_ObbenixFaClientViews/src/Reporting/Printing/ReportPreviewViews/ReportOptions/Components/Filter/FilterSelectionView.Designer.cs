using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Filter
{
    partial class FilterSelectionView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private LabelControl labelFilter;
        private ObbenixLookUpEdit lookUpEditFilter;
        private SimpleButton filterSimpleButton;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterSelectionView));
            this.labelFilter = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditFilter = new ObbenixLookUpEdit();
            this.filterSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFilter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFilter
            // 
            this.labelFilter.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelFilter.Appearance.Options.UseFont = true;
            this.labelFilter.Location = new System.Drawing.Point(0, 0);
            this.labelFilter.Margin = new System.Windows.Forms.Padding(0);
            this.labelFilter.MinimumSize = new System.Drawing.Size(0, 26);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(30, 26);
            this.labelFilter.TabIndex = 1;
            this.labelFilter.Text = "Filter";
            // 
            // lookUpEditFilter
            // 
            this.lookUpEditFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditFilter.Location = new System.Drawing.Point(0, 26);
            this.lookUpEditFilter.Margin = new System.Windows.Forms.Padding(0);
            this.lookUpEditFilter.MaximumSize = new System.Drawing.Size(504, 32);
            this.lookUpEditFilter.MinimumSize = new System.Drawing.Size(504, 32);
            this.lookUpEditFilter.Name = "lookUpEditFilter";
            this.lookUpEditFilter.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Variable Text", 10.5F);
            this.lookUpEditFilter.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditFilter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lookUpEditFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lookUpEditFilter.Size = new System.Drawing.Size(504, 32);
            this.lookUpEditFilter.TabIndex = 2;
            // 
            // filterSimpleButton
            // 
            this.filterSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterSimpleButton.Appearance.Options.UseTextOptions = true;
            this.filterSimpleButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.filterSimpleButton.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.filterSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.filterSimpleButton.ImageOptions.ImageToTextIndent = 0;
            this.filterSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.filterSimpleButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("filterSimpleButton.ImageOptions.SvgImage")));
            this.filterSimpleButton.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.filterSimpleButton.Location = new System.Drawing.Point(505, 26);
            this.filterSimpleButton.Margin = new System.Windows.Forms.Padding(0);
            this.filterSimpleButton.Name = "filterSimpleButton";
            this.filterSimpleButton.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.filterSimpleButton.Size = new System.Drawing.Size(32, 32);
            this.filterSimpleButton.TabIndex = 3;
            // 
            // FilterSelectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filterSimpleButton);
            this.Controls.Add(this.lookUpEditFilter);
            this.Controls.Add(this.labelFilter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FilterSelectionView";
            this.Size = new System.Drawing.Size(537, 58);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFilter.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
