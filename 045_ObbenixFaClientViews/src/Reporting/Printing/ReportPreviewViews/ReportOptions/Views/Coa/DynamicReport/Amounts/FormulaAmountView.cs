/*
 * Builds the options panel for a formula amount in a dynamic report, with a formula section, a
 * column titles section and an options section holding the include-compare and percentage check
 * boxes. Activation binds these to FormulaAmountViewModel. InclCompare and IsPercentage are bound
 * to the two check boxes, and the formula control receives the Formula property. Every
 * subscription is tied to the activation disposables, so deactivation releases it.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts;

/// <summary>
/// Summary description for FormulaAmountView.
/// </summary>
public partial class FormulaAmountView : BaseAmountView, IViewFor<FormulaAmountViewModel>
{
    public FormulaAmountView()
    {
        InitializeComponent();

        // In the designer no view model is set and the null check below would throw, so the
        // reactive wiring is skipped.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(
            disposables =>
            {
                ArgumentNullException.ThrowIfNull(ViewModel);

                this.ApplyResources( ViewModel );

                BindCommands(ViewModel, disposables);
                titlesControl.AssignTitles(ViewModel, disposables);
                this.Bind(ViewModel, x => x.InclCompare, x => x.chb_InclCompare.Checked)
                    .DisposeWith(disposables);
                // Unlike the cost-center view, nothing here waits for an initialize callback; the
                // formula control is bound as soon as the view activates.
                formulaDynamicControl.AssignFormula(
                    ViewModel, x => x.Formula, disposables);

                this.Bind(ViewModel, x => x.IsPercentage, x => x.chb_Percentage.Checked)
                    .DisposeWith(disposables);
            });
    }

    /// <inheritdoc />
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FormulaAmountViewModel? ViewModel { get; set; }

    /// <inheritdoc />
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // Assigning any other type leaves the typed property null rather than raising an
        // exception.
        set => ViewModel = value as FormulaAmountViewModel;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if ( disposing && components != null )
        {
            components.Dispose();
        }

        base.Dispose( disposing );
    }

    #region Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager( typeof( FormulaAmountView ) );
        titlesControl = new Components.Dynamic.TitlesControl();
        chb_Percentage = new CheckEdit();
        chb_InclCompare = new CheckEdit();
        sectionControlOtherOptions = new BaseOptionsControl();
        formulaDynamicControl = new FormulaDynamicControl();

        panel.SuspendLayout();
        ( titlesControl as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( chb_Percentage.Properties as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( chb_InclCompare.Properties as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( sectionControlOtherOptions as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( formulaDynamicControl as System.ComponentModel.ISupportInitialize )?.BeginInit();
        SuspendLayout();

        // 
        // panel
        // 
        panel.Controls.Add( sectionControlOtherOptions );
        panel.Controls.Add( titlesControl );
        panel.Controls.Add( formulaDynamicControl );
        resources.ApplyResources( panel, "panel" );

        // 
        // labelReportName
        // 
        labelReportName.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelReportName.Appearance.Font" ) ) );
        labelReportName.Appearance.Options.UseFont = true;
        resources.ApplyResources( labelReportName, "labelReportName" );

        // 
        // titlesControl
        // 
        titlesControl.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "titlesControl.Appearance.BackColor" ) ) );
        titlesControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( titlesControl, "titlesControl" );
        titlesControl.Name = "titlesControl";
        titlesControl.PaddingBottom = 20;
        titlesControl.PaddingSpace = 12;
        titlesControl.PaddingTop = 16;
        titlesControl.SubTitle = "Subtitle";
        titlesControl.Title = "Column titles";
        titlesControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // chb_Percentage
        // 
        resources.ApplyResources( chb_Percentage, "chb_Percentage" );
        chb_Percentage.Name = "chb_Percentage";
        chb_Percentage.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject( "chb_Percentage.Properties.Appearance.Font" );
        chb_Percentage.Properties.Appearance.Options.UseFont = true;
        chb_Percentage.Properties.Caption = resources.GetString( "chb_Percentage.Properties.Caption" );
        // 
        // chb_InclCompare
        // 
        resources.ApplyResources( chb_InclCompare, "chb_InclCompare" );
        chb_InclCompare.Name = "chb_InclCompare";
        chb_InclCompare.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject( "chb_InclCompare.Properties.Appearance.Font" );
        chb_InclCompare.Properties.Appearance.Options.UseFont = true;
        chb_InclCompare.Properties.Caption = resources.GetString( "chb_InclCompare.Properties.Caption" );
        // 
        // sectionControlOtherOptions
        // 
        sectionControlOtherOptions.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "sectionControlOtherOptions.Appearance.BackColor" ) ) );
        sectionControlOtherOptions.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( sectionControlOtherOptions, "sectionControlOtherOptions" );
        sectionControlOtherOptions.Name = "sectionControlOtherOptions";
        sectionControlOtherOptions.PaddingBottom = 10;
        sectionControlOtherOptions.PaddingSpace = 12;
        sectionControlOtherOptions.PaddingTop = 16;
        sectionControlOtherOptions.PanelControls.Add( chb_InclCompare );
        sectionControlOtherOptions.PanelControls.Add( chb_Percentage );
        sectionControlOtherOptions.SubTitle = "Subtitle";
        sectionControlOtherOptions.Title = "Other option setting";
        sectionControlOtherOptions.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // formulaDynamicControl
        // 
        formulaDynamicControl.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "formulaDynamicControl.Appearance.BackColor" ) ) );
        formulaDynamicControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( formulaDynamicControl, "formulaDynamicControl" );
        formulaDynamicControl.Name = "formulaDynamicControl";
        formulaDynamicControl.PaddingBottom = 20;
        formulaDynamicControl.PaddingSpace = 12;
        formulaDynamicControl.PaddingTop = 16;
        formulaDynamicControl.SubTitle = "Subtitle";
        formulaDynamicControl.Title = "Formula";
        formulaDynamicControl.ViewStyle = TitleControl.Style.WithoutSubTitle;

        Appearance.BackColor = (System.Drawing.Color)resources.GetObject( "FormulaAmountView.Appearance.BackColor" );
        Appearance.Options.UseBackColor = true;
        resources.ApplyResources( this, "$this" );
        AutoScaleMode = AutoScaleMode.Font;
        Name = "FormulaAmountView";
        panel.ResumeLayout( false );
        panel.PerformLayout();
        ( titlesControl as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( chb_Percentage.Properties as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( chb_InclCompare.Properties as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( sectionControlOtherOptions as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( formulaDynamicControl as System.ComponentModel.ISupportInitialize )?.EndInit();
        ResumeLayout( false );
    }

    private IContainer? components;
    private CheckEdit chb_Percentage = null!;
    private CheckEdit chb_InclCompare = null!;
    private Components.Dynamic.TitlesControl titlesControl = null!;
    private Components.BaseOptionsControl sectionControlOtherOptions = null!;
    private FormulaDynamicControl formulaDynamicControl = null!;
    #endregion
}
