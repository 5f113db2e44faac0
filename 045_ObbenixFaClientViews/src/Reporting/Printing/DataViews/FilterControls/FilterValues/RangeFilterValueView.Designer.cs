namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues
{
    partial class RangeFilterValueView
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
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            singleValueGoup = new DevExpress.XtraLayout.LayoutControlGroup();
            singleValueItem = new DevExpress.XtraLayout.LayoutControlItem();
            rangeValueGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            fromtem = new DevExpress.XtraLayout.LayoutControlItem();
            toItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)singleValueGoup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)singleValueItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rangeValueGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fromtem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toItem).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(839, 381, 650, 400);
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(375, 28);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { singleValueGoup, rangeValueGroup });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new System.Drawing.Size(375, 28);
            Root.TextVisible = false;
            // 
            // singleValueGoup
            // 
            singleValueGoup.GroupBordersVisible = false;
            singleValueGoup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { singleValueItem });
            singleValueGoup.Location = new System.Drawing.Point(0, 0);
            singleValueGoup.Name = "singleValueGoup";
            singleValueGoup.Size = new System.Drawing.Size(138, 28);
            // 
            // singleValueItem
            // 
            singleValueItem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            singleValueItem.AppearanceItemCaption.Options.UseFont = true;
            singleValueItem.Location = new System.Drawing.Point(0, 0);
            singleValueItem.Name = "singleValietem";
            singleValueItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            singleValueItem.Size = new System.Drawing.Size(138, 28);
            singleValueItem.Text = "Value";
            singleValueItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            singleValueItem.TextLocation = DevExpress.Utils.Locations.Top;
            singleValueItem.TextSize = new System.Drawing.Size(0, 0);
            singleValueItem.TextToControlDistance = 0;
            singleValueItem.TextVisible = false;
            // 
            // rangeValueGroup
            // 
            rangeValueGroup.GroupBordersVisible = false;
            rangeValueGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { fromtem, toItem });
            rangeValueGroup.Location = new System.Drawing.Point(138, 0);
            rangeValueGroup.Name = "rangeValueGroup";
            rangeValueGroup.Size = new System.Drawing.Size(237, 28);
            // 
            // fromtem
            // 
            fromtem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            fromtem.AppearanceItemCaption.Options.UseFont = true;
            fromtem.Location = new System.Drawing.Point(0, 0);
            fromtem.Name = "fromtem";
            fromtem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            fromtem.Size = new System.Drawing.Size(126, 28);
            fromtem.Text = "From";
            fromtem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            fromtem.TextLocation = DevExpress.Utils.Locations.Top;
            fromtem.TextSize = new System.Drawing.Size(0, 0);
            fromtem.TextToControlDistance = 0;
            fromtem.TextVisible = false;
            // 
            // toItem
            // 
            toItem.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            toItem.AppearanceItemCaption.Options.UseFont = true;
            toItem.Location = new System.Drawing.Point(126, 0);
            toItem.Name = "toItem";
            toItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            toItem.Size = new System.Drawing.Size(111, 28);
            toItem.Text = "To";
            toItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            toItem.TextLocation = DevExpress.Utils.Locations.Top;
            toItem.TextSize = new System.Drawing.Size(0, 0);
            toItem.TextToControlDistance = 0;
            toItem.TextVisible = false;
            // 
            // FullFilterValueView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = "FullFilterValueView";
            Size = new System.Drawing.Size(375, 28);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)singleValueGoup).EndInit();
            ((System.ComponentModel.ISupportInitialize)singleValueItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)rangeValueGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)fromtem).EndInit();
            ((System.ComponentModel.ISupportInitialize)toItem).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem singleValueItem;
        private DevExpress.XtraLayout.LayoutControlGroup singleValueGoup;
        private DevExpress.XtraLayout.LayoutControlGroup rangeValueGroup;
        private DevExpress.XtraLayout.LayoutControlItem fromtem;
        private DevExpress.XtraLayout.LayoutControlItem toItem;
    }
}
