using System.ComponentModel;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport;

partial class MultiCostCenterView
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private CoaSelectionControl coaSelectionControl;
    private BaseOptionsControl? baseOptionsControl;
    private TitleOptionsControl titleOptionsControl;
    private TableMultiAmountControl tableMultiAmountControl;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvisibleItem;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeInactive;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroGroup;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroCounterResult;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroAccount;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showAccountCode;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showAccPercentage;
    private Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclEmptyItem;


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
        this.coaSelectionControl =
            new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.
                CoaSelectionControl();
        this.baseOptionsControl =
            new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.
                BaseOptionsControl();
        this.titleOptionsControl =
            new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.
                TitleOptionsControl();
        this.tableMultiAmountControl =
            new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.
                TableMultiAmountControl();
        this.withFrames =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.printCurrentDate =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclInvisibleItem =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.includeInactive =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclZeroGroup =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclZeroCounterResult =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclZeroAccount =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.showAccountCode =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.showAccPercentage =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclEmptyItem =
            new Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tableMultiAmountControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroGroup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroCounterResult)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroAccount)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showAccountCode)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showAccPercentage)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclEmptyItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        //
        // coaSelectionControl
        //
        this.coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        this.coaSelectionControl.Appearance.Options.UseBackColor = true;
        this.coaSelectionControl.AutoSize = true;
        this.coaSelectionControl.AutoSizeMode =
            System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.coaSelectionControl.Location = new System.Drawing.Point(0, 0);
        this.coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.coaSelectionControl.Name = "coaSelectionControl";
        this.coaSelectionControl.PaddingBottom = 20;
        this.coaSelectionControl.PaddingSpace = 12;
        this.coaSelectionControl.PaddingTop = 16;
        this.coaSelectionControl.SelectionStyle =
            Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.
            CoaSelectionControl.CoaSelectionStyle.All;
        this.coaSelectionControl.Size = new System.Drawing.Size(537, 274);
        this.coaSelectionControl.SubTitle = "Subtitle";
        this.coaSelectionControl.TabIndex = 0;
        this.coaSelectionControl.Title = "Chart of accounts settings";
        this.coaSelectionControl.ViewStyle =
            Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // baseOptionsControl
        //
        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode =
            System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 754);
        this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 0;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.inclInvisibleItem);
        this.baseOptionsControl.PanelControls.Add(this.includeInactive);
        this.baseOptionsControl.PanelControls.Add(this.inclZeroGroup);
        this.baseOptionsControl.PanelControls.Add(this.inclZeroCounterResult);
        this.baseOptionsControl.PanelControls.Add(this.inclZeroAccount);
        this.baseOptionsControl.PanelControls.Add(this.showAccountCode);
        this.baseOptionsControl.PanelControls.Add(this.showAccPercentage);
        this.baseOptionsControl.PanelControls.Add(this.inclEmptyItem);
        this.baseOptionsControl.Size = new System.Drawing.Size(537, 216);
        this.baseOptionsControl.SubTitle = "Subtitle";
        this.baseOptionsControl.TabIndex = 3;
        this.baseOptionsControl.Title = "Other report options";
        this.baseOptionsControl.ViewStyle =
            Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // titleOptionsControl
        //
        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode =
            System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 554);
        this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.Name = "titleOptionsControl";
        this.titleOptionsControl.PaddingBottom = 20;
        this.titleOptionsControl.PaddingSpace = 12;
        this.titleOptionsControl.PaddingTop = 16;
        this.titleOptionsControl.SelectionStyle =
            Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.
            TitleOptionsStyle.WithTitleAndFooter;
        this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        this.titleOptionsControl.SubTitle = "Subtitle";
        this.titleOptionsControl.TabIndex = 2;
        this.titleOptionsControl.Title = "Header and footer";
        this.titleOptionsControl.ViewStyle =
            Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // tableMultiAmountControl
        //
        this.tableMultiAmountControl.Appearance.BackColor = System.Drawing.Color.White;
        this.tableMultiAmountControl.Appearance.Options.UseBackColor = true;
        this.tableMultiAmountControl.AutoSize = true;
        this.tableMultiAmountControl.AutoSizeMode =
            System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableMultiAmountControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.tableMultiAmountControl.Location = new System.Drawing.Point(0, 274);
        this.tableMultiAmountControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.tableMultiAmountControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.tableMultiAmountControl.Name = "tableMultiAmountControl";
        this.tableMultiAmountControl.PaddingBottom = 20;
        this.tableMultiAmountControl.PaddingSpace = 12;
        this.tableMultiAmountControl.PaddingTop = 16;
        this.tableMultiAmountControl.Size = new System.Drawing.Size(537, 280);
        this.tableMultiAmountControl.SubTitle = "Subtitle";
        this.tableMultiAmountControl.TabIndex = 1;
        this.tableMultiAmountControl.Title = "Columns";
        this.tableMultiAmountControl.ViewStyle =
            Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        //
        // withFrames
        //
        this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.withFrames.Checked = false;
        this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        this.withFrames.Location = new System.Drawing.Point(0, 0);
        this.withFrames.Name = "withFrames";
        this.withFrames.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.withFrames;
        this.withFrames.Size = new System.Drawing.Size(268, 32);
        this.withFrames.TabIndex = 0;
        //
        // printCurrentDate
        //
        this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.printCurrentDate.Checked = false;
        this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
        this.printCurrentDate.Name = "printCurrentDate";
        this.printCurrentDate.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.printCurrentDate;
        this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
        this.printCurrentDate.TabIndex = 1;
        //
        // inclInvisibleItem
        //
        this.inclInvisibleItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.inclInvisibleItem.Checked = false;
        this.inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
        this.inclInvisibleItem.Name = "inclInvisibleItem";
        this.inclInvisibleItem.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.inclInvisibleItem;
        this.inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
        this.inclInvisibleItem.TabIndex = 2;
        //
        // includeInactive
        //
        this.includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.includeInactive.Checked = false;
        this.includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
        this.includeInactive.Location = new System.Drawing.Point(268, 32);
        this.includeInactive.Name = "includeInactive";
        this.includeInactive.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.includeInactive;
        this.includeInactive.Size = new System.Drawing.Size(268, 32);
        this.includeInactive.TabIndex = 3;
        //
        // inclZeroGroup
        //
        this.inclZeroGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.inclZeroGroup.Checked = false;
        this.inclZeroGroup.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclZeroGroup.Location = new System.Drawing.Point(0, 64);
        this.inclZeroGroup.Name = "inclZeroGroup";
        this.inclZeroGroup.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.inclZeroGroup;
        this.inclZeroGroup.Size = new System.Drawing.Size(268, 32);
        this.inclZeroGroup.TabIndex = 4;
        //
        // inclZeroCounterResult
        //
        this.inclZeroCounterResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.inclZeroCounterResult.Checked = false;
        this.inclZeroCounterResult.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclZeroCounterResult.Location = new System.Drawing.Point(268, 64);
        this.inclZeroCounterResult.Name = "inclZeroCounterResult";
        this.inclZeroCounterResult.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.inclZeroCounterResult;
        this.inclZeroCounterResult.Size = new System.Drawing.Size(268, 32);
        this.inclZeroCounterResult.TabIndex = 5;
        //
        // inclZeroAccount
        //
        this.inclZeroAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.inclZeroAccount.Checked = false;
        this.inclZeroAccount.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclZeroAccount.Location = new System.Drawing.Point(0, 96);
        this.inclZeroAccount.Name = "inclZeroAccount";
        this.inclZeroAccount.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.inclZeroAccount;
        this.inclZeroAccount.Size = new System.Drawing.Size(268, 32);
        this.inclZeroAccount.TabIndex = 6;
        //
        // showAccountCode
        //
        this.showAccountCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.showAccountCode.Checked = false;
        this.showAccountCode.Dock = System.Windows.Forms.DockStyle.Top;
        this.showAccountCode.Location = new System.Drawing.Point(268, 96);
        this.showAccountCode.Name = "showAccountCode";
        this.showAccountCode.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.showAccountCode;
        this.showAccountCode.Size = new System.Drawing.Size(268, 32);
        this.showAccountCode.TabIndex = 7;
        //
        // showAccPercentage
        //
        this.showAccPercentage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.showAccPercentage.Checked = false;
        this.showAccPercentage.Dock = System.Windows.Forms.DockStyle.Top;
        this.showAccPercentage.Location = new System.Drawing.Point(0, 128);
        this.showAccPercentage.Name = "showAccPercentage";
        this.showAccPercentage.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.showAccPercentage;
        this.showAccPercentage.Size = new System.Drawing.Size(268, 32);
        this.showAccPercentage.TabIndex = 8;
        //
        // inclEmptyItem
        //
        this.inclEmptyItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            ;
        this.inclEmptyItem.Checked = false;
        this.inclEmptyItem.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclEmptyItem.Location = new System.Drawing.Point(268, 128);
        this.inclEmptyItem.Name = "inclEmptyItem";
        this.inclEmptyItem.Option =
            Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.
            CommonOption.inclEmptyItem;
        this.inclEmptyItem.Size = new System.Drawing.Size(268, 32);
        this.inclEmptyItem.TabIndex = 9;
        //
        // MultiCostCenterView
        //
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.Controls.Add(this.tableMultiAmountControl);
        this.Controls.Add(this.coaSelectionControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "MultiCostCenterView";
        this.Size = new System.Drawing.Size(537, 970);
        ((System.ComponentModel.ISupportInitialize)(this.coaSelectionControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tableMultiAmountControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclInvisibleItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.includeInactive)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroGroup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroCounterResult)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclZeroAccount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showAccountCode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showAccPercentage)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclEmptyItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
