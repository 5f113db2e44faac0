#pragma warning disable
namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    partial class CostCenterRangeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCC;
        private DevExpress.XtraEditors.DescriptionLabel lbl_From;
        private DevExpress.XtraEditors.DescriptionLabel lbl_To;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CostCenterLookupEditControl lookUpEditCCFrom;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CostCenterLookupEditControl lookUpEditCCTo;
        private DevExpress.XtraEditors.SimpleButton btn_reset;
        private Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl exeptionMessageControl;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterRangeControl));
            this.tableLayoutPanelCC = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_From = new DevExpress.XtraEditors.DescriptionLabel();
            this.lookUpEditCCFrom = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CostCenterLookupEditControl();
            this.btn_reset = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditCCTo = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CostCenterLookupEditControl();
            this.lbl_To = new DevExpress.XtraEditors.DescriptionLabel();
            this.exeptionMessageControl = new Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl();
            this.tableLayoutPanelCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCCFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCCTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.tableLayoutPanelCC, "tableLayoutPanelCC");
            this.tableLayoutPanelCC.Controls.Add(this.lbl_From, 0, 0);
            this.tableLayoutPanelCC.Controls.Add(this.lookUpEditCCFrom, 0, 1);
            this.tableLayoutPanelCC.Controls.Add(this.btn_reset, 4, 1);
            this.tableLayoutPanelCC.Controls.Add(this.lookUpEditCCTo, 2, 1);
            this.tableLayoutPanelCC.Controls.Add(this.lbl_To, 2, 0);
            this.tableLayoutPanelCC.Name = "tableLayoutPanelCC";
            // 
            // lbl_From
            // 
            this.lbl_From.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_From.Appearance.Font")));
            this.lbl_From.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lbl_From, "lbl_From");
            this.lbl_From.Name = "lbl_From";
            // 
            // lookUpEditCCFrom
            // 
            resources.ApplyResources(this.lookUpEditCCFrom, "lookUpEditCCFrom");
            this.lookUpEditCCFrom.Name = "lookUpEditCCFrom";
            this.lookUpEditCCFrom.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditCCFrom.Properties.Appearance.Font")));
            this.lookUpEditCCFrom.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditCCFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCCFrom.Properties.Buttons"))))});
            this.lookUpEditCCFrom.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCCFrom.Properties.Columns"), resources.GetString("lookUpEditCCFrom.Properties.Columns1"), ((int)(resources.GetObject("lookUpEditCCFrom.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditCCFrom.Properties.Columns3"))), resources.GetString("lookUpEditCCFrom.Properties.Columns4"), ((bool)(resources.GetObject("lookUpEditCCFrom.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditCCFrom.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpEditCCFrom.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpEditCCFrom.Properties.Columns8")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCCFrom.Properties.Columns9"), resources.GetString("lookUpEditCCFrom.Properties.Columns10"), ((int)(resources.GetObject("lookUpEditCCFrom.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditCCFrom.Properties.Columns12"))), resources.GetString("lookUpEditCCFrom.Properties.Columns13"), ((bool)(resources.GetObject("lookUpEditCCFrom.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditCCFrom.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpEditCCFrom.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpEditCCFrom.Properties.Columns17"))))});
            this.lookUpEditCCFrom.Properties.NullText = resources.GetString("lookUpEditCCFrom.Properties.NullText");
            this.lookUpEditCCFrom.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFillAutoSuggest;
            this.lookUpEditCCFrom.Properties.ShowFooter = false;
            // 
            // btn_reset
            // 
            resources.ApplyResources(this.btn_reset, "btn_reset");
            this.btn_reset.Appearance.Options.UseTextOptions = true;
            this.btn_reset.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btn_reset.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.BottomCenter;
            this.btn_reset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.Top;
            this.btn_reset.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_reset.ImageOptions.SvgImage")));
            this.btn_reset.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            // 
            // lookUpEditCCTo
            // 
            resources.ApplyResources(this.lookUpEditCCTo, "lookUpEditCCTo");
            this.lookUpEditCCTo.Name = "lookUpEditCCTo";
            this.lookUpEditCCTo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditCCTo.Properties.Appearance.Font")));
            this.lookUpEditCCTo.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditCCTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCCTo.Properties.Buttons"))))});
            this.lookUpEditCCTo.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCCTo.Properties.Columns"), resources.GetString("lookUpEditCCTo.Properties.Columns1"), ((int)(resources.GetObject("lookUpEditCCTo.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditCCTo.Properties.Columns3"))), resources.GetString("lookUpEditCCTo.Properties.Columns4"), ((bool)(resources.GetObject("lookUpEditCCTo.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditCCTo.Properties.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpEditCCTo.Properties.Columns7"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpEditCCTo.Properties.Columns8")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCCTo.Properties.Columns9"), resources.GetString("lookUpEditCCTo.Properties.Columns10"), ((int)(resources.GetObject("lookUpEditCCTo.Properties.Columns11"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditCCTo.Properties.Columns12"))), resources.GetString("lookUpEditCCTo.Properties.Columns13"), ((bool)(resources.GetObject("lookUpEditCCTo.Properties.Columns14"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditCCTo.Properties.Columns15"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("lookUpEditCCTo.Properties.Columns16"))), ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("lookUpEditCCTo.Properties.Columns17"))))});
            this.lookUpEditCCTo.Properties.NullText = resources.GetString("lookUpEditCCTo.Properties.NullText");
            this.lookUpEditCCTo.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFillAutoSuggest;
            // 
            // lbl_To
            // 
            this.lbl_To.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_To.Appearance.Font")));
            this.lbl_To.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lbl_To, "lbl_To");
            this.lbl_To.Name = "lbl_To";
            // 
            // exeptionMessageControl
            // 
            resources.ApplyResources(this.exeptionMessageControl, "exeptionMessageControl");
            this.exeptionMessageControl.IsInvalid = false;
            this.exeptionMessageControl.Name = "exeptionMessageControl";
            this.exeptionMessageControl.TabStop = false;
            // 
            // CostCenterRangeControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CostCenterRangeControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.exeptionMessageControl);
            this.Controls.Add(this.tableLayoutPanelCC);
            this.Name = "CostCenterRangeControl";
            resources.ApplyResources(this, "$this");
            this.Title = "Cost Center";
            this.Controls.SetChildIndex(this.tableLayoutPanelCC, 0);
            this.Controls.SetChildIndex(this.exeptionMessageControl, 0);
            this.tableLayoutPanelCC.ResumeLayout(false);
            this.tableLayoutPanelCC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCCFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCCTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore
