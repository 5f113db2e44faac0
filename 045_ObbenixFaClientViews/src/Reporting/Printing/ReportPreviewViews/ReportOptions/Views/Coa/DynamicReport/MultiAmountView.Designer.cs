#pragma warning disable IDE1006

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport;

partial class MultiAmountView
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components;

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
        coaSelectionControl = new Components.CoaSelectionControl();
        baseOptionsControl = new Components.BaseOptionsControl();
        titleOptionsControl = new Components.TitleOptionsControl();
        tableMultiAmountControl = new Components.TableMultiAmountControl();
        withFrames = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclInvisibleItem = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        includeInactive = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclZeroGroup = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclZeroCounterResult = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclZeroAccount = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        showAccountCode = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        showAccPercentage = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclEmptyItem = new Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tableMultiAmountControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroGroup).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroCounterResult).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroAccount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)showAccountCode).BeginInit();
        ((System.ComponentModel.ISupportInitialize)showAccPercentage).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclEmptyItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // coaSelectionControl
        // 
        coaSelectionControl.Appearance.BackColor = System.Drawing.Color.White;
        coaSelectionControl.Appearance.Options.UseBackColor = true;
        coaSelectionControl.AutoSize = true;
        coaSelectionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        coaSelectionControl.Dock = System.Windows.Forms.DockStyle.Top;
        coaSelectionControl.Location = new System.Drawing.Point(0, 0);
        coaSelectionControl.MaximumSize = new System.Drawing.Size(537, 0);
        coaSelectionControl.MinimumSize = new System.Drawing.Size(537, 0);
        coaSelectionControl.Name = "coaSelectionControl";
        coaSelectionControl.PaddingBottom = 20;
        coaSelectionControl.PaddingSpace = 12;
        coaSelectionControl.PaddingTop = 16;
        coaSelectionControl.SelectionStyle = Components.CoaSelectionControl.CoaSelectionStyle.All;
        coaSelectionControl.Size = new System.Drawing.Size(537, 274);
        coaSelectionControl.SubTitle = "Subtitle";
        coaSelectionControl.TabIndex = 0;
        coaSelectionControl.Title = "Chart of accounts settings";
        coaSelectionControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 754);
        baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(inclInvisibleItem);
        baseOptionsControl.PanelControls.Add(includeInactive);
        baseOptionsControl.PanelControls.Add(inclZeroGroup);
        baseOptionsControl.PanelControls.Add(inclZeroCounterResult);
        baseOptionsControl.PanelControls.Add(inclZeroAccount);
        baseOptionsControl.PanelControls.Add(showAccountCode);
        baseOptionsControl.PanelControls.Add(showAccPercentage);
        baseOptionsControl.PanelControls.Add(inclEmptyItem);
        baseOptionsControl.Size = new System.Drawing.Size(537, 216);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 3;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 554);
        titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 2;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // tableMultiAmountControl
        // 
        tableMultiAmountControl.Appearance.BackColor = System.Drawing.Color.White;
        tableMultiAmountControl.Appearance.Options.UseBackColor = true;
        tableMultiAmountControl.AutoSize = true;
        tableMultiAmountControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        tableMultiAmountControl.Dock = System.Windows.Forms.DockStyle.Top;
        tableMultiAmountControl.Location = new System.Drawing.Point(0, 274);
        tableMultiAmountControl.MaximumSize = new System.Drawing.Size(537, 0);
        tableMultiAmountControl.MinimumSize = new System.Drawing.Size(537, 0);
        tableMultiAmountControl.Name = "tableMultiAmountControl";
        tableMultiAmountControl.PaddingBottom = 20;
        tableMultiAmountControl.PaddingSpace = 12;
        tableMultiAmountControl.PaddingTop = 16;
        tableMultiAmountControl.Size = new System.Drawing.Size(537, 280);
        tableMultiAmountControl.SubTitle = "Subtitle";
        tableMultiAmountControl.TabIndex = 1;
        tableMultiAmountControl.Title = "Columns";
        tableMultiAmountControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        withFrames.Size = new System.Drawing.Size(268, 32);
        withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        printCurrentDate.Size = new System.Drawing.Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // inclInvisibleItem
        // 
        inclInvisibleItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclInvisibleItem.Checked = false;
        inclInvisibleItem.Dock = System.Windows.Forms.DockStyle.Top;
        inclInvisibleItem.Location = new System.Drawing.Point(0, 32);
        inclInvisibleItem.Name = "inclInvisibleItem";
        inclInvisibleItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvisibleItem;
        inclInvisibleItem.Size = new System.Drawing.Size(268, 32);
        inclInvisibleItem.TabIndex = 2;
        // 
        // includeInactive
        // 
        includeInactive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        includeInactive.Checked = false;
        includeInactive.Dock = System.Windows.Forms.DockStyle.Top;
        includeInactive.Location = new System.Drawing.Point(268, 32);
        includeInactive.Name = "includeInactive";
        includeInactive.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.includeInactive;
        includeInactive.Size = new System.Drawing.Size(268, 32);
        includeInactive.TabIndex = 3;
        // 
        // inclZeroGroup
        // 
        inclZeroGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclZeroGroup.Checked = false;
        inclZeroGroup.Dock = System.Windows.Forms.DockStyle.Top;
        inclZeroGroup.Location = new System.Drawing.Point(0, 64);
        inclZeroGroup.Name = "inclZeroGroup";
        inclZeroGroup.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroGroup;
        inclZeroGroup.Size = new System.Drawing.Size(268, 32);
        inclZeroGroup.TabIndex = 4;
        // 
        // inclZeroCounterResult
        // 
        inclZeroCounterResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclZeroCounterResult.Checked = false;
        inclZeroCounterResult.Dock = System.Windows.Forms.DockStyle.Top;
        inclZeroCounterResult.Location = new System.Drawing.Point(268, 64);
        inclZeroCounterResult.Name = "inclZeroCounterResult";
        inclZeroCounterResult.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroCounterResult;
        inclZeroCounterResult.Size = new System.Drawing.Size(268, 32);
        inclZeroCounterResult.TabIndex = 5;
        // 
        // inclZeroAccount
        // 
        inclZeroAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclZeroAccount.Checked = false;
        inclZeroAccount.Dock = System.Windows.Forms.DockStyle.Top;
        inclZeroAccount.Location = new System.Drawing.Point(0, 96);
        inclZeroAccount.Name = "inclZeroAccount";
        inclZeroAccount.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclZeroAccount;
        inclZeroAccount.Size = new System.Drawing.Size(268, 32);
        inclZeroAccount.TabIndex = 6;
        // 
        // showAccountCode
        // 
        showAccountCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        showAccountCode.Checked = false;
        showAccountCode.Dock = System.Windows.Forms.DockStyle.Top;
        showAccountCode.Location = new System.Drawing.Point(268, 96);
        showAccountCode.Name = "showAccountCode";
        showAccountCode.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountCode;
        showAccountCode.Size = new System.Drawing.Size(268, 32);
        showAccountCode.TabIndex = 7;
        // 
        // showAccPercentage
        // 
        showAccPercentage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        showAccPercentage.Checked = false;
        showAccPercentage.Dock = System.Windows.Forms.DockStyle.Top;
        showAccPercentage.Location = new System.Drawing.Point(0, 128);
        showAccPercentage.Name = "showAccPercentage";
        showAccPercentage.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccPercentage;
        showAccPercentage.Size = new System.Drawing.Size(268, 32);
        showAccPercentage.TabIndex = 8;
        // 
        // inclEmptyItem
        // 
        inclEmptyItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclEmptyItem.Checked = false;
        inclEmptyItem.Dock = System.Windows.Forms.DockStyle.Top;
        inclEmptyItem.Location = new System.Drawing.Point(268, 128);
        inclEmptyItem.Name = "inclEmptyItem";
        inclEmptyItem.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclEmptyItem;
        inclEmptyItem.Size = new System.Drawing.Size(268, 32);
        inclEmptyItem.TabIndex = 9;
        // 
        // MultiAmountView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(tableMultiAmountControl);
        Controls.Add(coaSelectionControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "MultiAmountView";
        Size = new System.Drawing.Size(537, 970);
        ((System.ComponentModel.ISupportInitialize)coaSelectionControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)tableMultiAmountControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclInvisibleItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeInactive).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroGroup).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroCounterResult).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclZeroAccount).EndInit();
        ((System.ComponentModel.ISupportInitialize)showAccountCode).EndInit();
        ((System.ComponentModel.ISupportInitialize)showAccPercentage).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclEmptyItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Components.CoaSelectionControl coaSelectionControl;
    private Components.BaseOptionsControl baseOptionsControl;
    private Components.TitleOptionsControl titleOptionsControl;
    private Components.TableMultiAmountControl tableMultiAmountControl;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvisibleItem;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit includeInactive;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroGroup;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroCounterResult;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclZeroAccount;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showAccPercentage;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclEmptyItem;
    private Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showAccountCode;
}
