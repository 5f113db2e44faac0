/*
 * A DevExpress user control lays out a settings panel with column checkboxes (Doc Num, Doc Date,
 * Text, VAT Code, etc.), a close button, and Restore Defaults and Ok buttons. When ReactiveUI
 * activates the view, only the close button is bound, to the view model's CloseCommand.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

public class CockpitExportSettingsView : XtraUserControl, IViewFor<CockpitExportSettingsViewModel>
{
    #region Designer

    private System.ComponentModel.IContainer? components;
    private LabelControl lbl_Name;
    private CheckEdit ce_DocNumber;
    private SimpleButton closeButton;
    private LabelControl lbl_Settings;
    private CheckEdit ce_DocDate;
    private CheckEdit ce_Text;
    private CheckEdit ce_VATCode;
    private CheckEdit ce_Etc;
    private Common.Controls.ObbenixSimpleButton sb_RestoreDefaults;
    private Common.Controls.ObbenixSimpleButton sb_Ok;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public CockpitExportSettingsViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // The `as` cast turns a value of any other type into null, so it clears ViewModel instead
        // of throwing.
        set => ViewModel = value as CockpitExportSettingsViewModel;
    }

    public CockpitExportSettingsView()
    {
        InitializeComponent();
        // Locks the minimum width to the designer width (409) and sets no minimum height.
        MinimumSize = new(Width, 0);

        // Skips activation in the designer, where no ViewModel exists and the null check would
        // throw.
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(OnWhenActivated);
    }

    #endregion

    #region Overrides

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // ViewModel must be assigned before the control is shown and activated.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        // The binding is disposed on deactivation and created again on each activation.
        closeButton
            .BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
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
        System.ComponentModel.ComponentResourceManager resources = new(typeof(CockpitExportSettingsView));
        lbl_Name = new();
        ce_DocNumber = new();
        closeButton = new();
        lbl_Settings = new();
        ce_DocDate = new();
        ce_Text = new();
        ce_VATCode = new();
        ce_Etc = new();
        sb_RestoreDefaults = new();
        sb_Ok = new();
        ((ISupportInitialize)ce_DocNumber.Properties).BeginInit();
        ((ISupportInitialize)ce_DocDate.Properties).BeginInit();
        ((ISupportInitialize)ce_Text.Properties).BeginInit();
        ((ISupportInitialize)ce_VATCode.Properties).BeginInit();
        ((ISupportInitialize)ce_Etc.Properties).BeginInit();
        SuspendLayout();
        // 
        // lbl_Name
        // 
        lbl_Name.Location = new(15, 51);
        lbl_Name.Name = "lbl_Name";
        lbl_Name.Size = new(40, 13);
        lbl_Name.TabIndex = 12;
        lbl_Name.Text = "Columns";
        // 
        // ce_DocNumber
        // 
        ce_DocNumber.Location = new(30, 79);
        ce_DocNumber.Name = "ce_DocNumber";
        ce_DocNumber.Properties.Appearance.Font = new("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ce_DocNumber.Properties.Appearance.Options.UseFont = true;
        ce_DocNumber.Properties.Caption = "Doc Num";
        ce_DocNumber.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        ce_DocNumber.Size = new(137, 20);
        ce_DocNumber.TabIndex = 24;
        // 
        // closeButton
        // 
        closeButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
        closeButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage?)resources.GetObject("closeButton.ImageOptions.SvgImage");
        closeButton.ImageOptions.SvgImageSize = new(16, 16);
        closeButton.Location = new(360, 19);
        closeButton.Name = "closeButton";
        closeButton.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        closeButton.Size = new(34, 30);
        closeButton.TabIndex = 11;
        // 
        // lbl_Settings
        // 
        lbl_Settings.Appearance.Font = new("Tahoma", 16F);
        lbl_Settings.Appearance.Options.UseFont = true;
        lbl_Settings.Location = new(15, 19);
        lbl_Settings.Name = "lbl_Settings";
        lbl_Settings.Size = new(75, 25);
        lbl_Settings.TabIndex = 10;
        lbl_Settings.Text = "Settings";
        // 
        // ce_DocDate
        // 
        ce_DocDate.Location = new(30, 109);
        ce_DocDate.Name = "ce_DocDate";
        ce_DocDate.Properties.Appearance.Font = new("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ce_DocDate.Properties.Appearance.Options.UseFont = true;
        ce_DocDate.Properties.Caption = "Doc Date";
        ce_DocDate.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        ce_DocDate.Size = new(137, 20);
        ce_DocDate.TabIndex = 25;
        // 
        // ce_Text
        // 
        ce_Text.Location = new(30, 139);
        ce_Text.Name = "ce_Text";
        ce_Text.Properties.Appearance.Font = new("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ce_Text.Properties.Appearance.Options.UseFont = true;
        ce_Text.Properties.Caption = "Text";
        ce_Text.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        ce_Text.Size = new(137, 20);
        ce_Text.TabIndex = 26;
        // 
        // ce_VATCode
        // 
        ce_VATCode.Location = new(30, 169);
        ce_VATCode.Name = "ce_VATCode";
        ce_VATCode.Properties.Appearance.Font = new("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ce_VATCode.Properties.Appearance.Options.UseFont = true;
        ce_VATCode.Properties.Caption = "VAT Code";
        ce_VATCode.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        ce_VATCode.Size = new(137, 20);
        ce_VATCode.TabIndex = 27;
        // 
        // ce_Etc
        // 
        ce_Etc.Location = new(30, 199);
        ce_Etc.Name = "ce_Etc";
        ce_Etc.Properties.Appearance.Font = new("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ce_Etc.Properties.Appearance.Options.UseFont = true;
        ce_Etc.Properties.Caption = "etc.";
        ce_Etc.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        ce_Etc.Size = new(137, 20);
        ce_Etc.TabIndex = 28;
        // 
        // sb_RestoreDefaults
        // 
        sb_RestoreDefaults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        sb_RestoreDefaults.Location = new(294, 512);
        sb_RestoreDefaults.Name = "sb_RestoreDefaults";
        sb_RestoreDefaults.Size = new(100, 20);
        sb_RestoreDefaults.TabIndex = 25;
        sb_RestoreDefaults.Text = "Restore Defaults";
        // 
        // sb_Ok
        // 
        sb_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        sb_Ok.Appearance.BackColor = AppColors.BrandBackground.Color;
        sb_Ok.Appearance.Options.UseBackColor = true;
        sb_Ok.Location = new(15, 563);
        sb_Ok.Name = "sb_Ok";
        sb_Ok.Size = new(64, 20);
        sb_Ok.TabIndex = 26;
        sb_Ok.Text = "Ok";
        // 
        // ReportExportSettingsView
        // 
        AutoScaleDimensions = new(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(ce_Etc);
        Controls.Add(ce_VATCode);
        Controls.Add(ce_Text);
        Controls.Add(ce_DocDate);
        Controls.Add(lbl_Name);
        Controls.Add(closeButton);
        Controls.Add(lbl_Settings);
        Controls.Add(ce_DocNumber);
        Controls.Add(sb_Ok);
        Controls.Add(sb_RestoreDefaults);
        Name = "ReportExportSettingsView";
        Size = new(409, 603);
        ((ISupportInitialize)ce_DocNumber.Properties).EndInit();
        ((ISupportInitialize)ce_DocDate.Properties).EndInit();
        ((ISupportInitialize)ce_Text.Properties).EndInit();
        ((ISupportInitialize)ce_VATCode.Properties).EndInit();
        ((ISupportInitialize)ce_Etc.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();

    }

    #endregion

    #endregion
}
