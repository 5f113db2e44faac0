/*
 * Builds the options panel for a cost-center budget amount in a dynamic report, with titled
 * sections for cost center range, period, budget and column titles, plus an include-compare check
 * box. On activation each section is bound to the matching part of
 * CostCenterBudgetAmountViewModel. Every binding is registered on the activation disposables, so
 * it is released when the view deactivates. The cost center range binding and the focus on the
 * period control wait for the view model's initialize callback. The budget control is assigned
 * only once Budgets holds a non-null value.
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

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts;

/// <summary>
/// Summary description for CostCenterBudgetAmountView.
/// </summary>
public partial class CostCenterBudgetAmountView : BaseAmountView, IViewFor<CostCenterBudgetAmountViewModel>
{
    public CostCenterBudgetAmountView()
    {
        InitializeComponent();

        // Design-time instances have no view model, so the reactive wiring is skipped; otherwise
        // the null check below would throw inside the designer.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(
            disposables =>
            {
                // Every binding below dereferences ViewModel, so activating without one fails here
                // instead of partway through the wiring.
                ArgumentNullException.ThrowIfNull(ViewModel);

                this.ApplyResources( ViewModel );

                // Binding the range and focusing the period control are handed to the callback
                // passed to SubscribeToInitialize instead of running immediately like the other
                // bindings.
                Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.SubscribeToInitialize(
                    ViewModel,
                    this,
                    callback: () =>
                    {
                        costCenterRangeControl.BindCostCenterRange(
                            ViewModel.CostCenterRangeViewModel,
                            disposables);
                        periodDynamicControl.Focus();
                    });

                BindCommands(ViewModel, disposables);
                titlesControl.AssignTitles(ViewModel, disposables);
                this.Bind(ViewModel, x => x.InclCompare, x => x.chb_InclCompare.Checked)
                    .DisposeWith(disposables);
                periodDynamicControl.AssignPeriodDynamic(ViewModel.Period, disposables);
                // AssignBudget runs again for each non-null Budgets value the view model emits,
                // each time with the same activation disposables; null values are filtered out.
                ViewModel.WhenAnyValue(x => x.Budgets)
                    .WhereNotNull()
                    .Subscribe(x => budgetDynamicControl.AssignBudget(
                        ViewModel, x => x.Budgets, x => x.CurrentBudgetFID, disposables))
                    .DisposeWith(disposables);
            });
    }

    /// <inheritdoc />
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CostCenterBudgetAmountViewModel? ViewModel { get; set; }

    /// <inheritdoc />
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A view model of any other type sets the typed property to null instead of throwing.
        set => ViewModel = value as CostCenterBudgetAmountViewModel;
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
        var resources = new System.ComponentModel.ComponentResourceManager( typeof( CostCenterBudgetAmountView ) );
        costCenterRangeControl = new CostCenterRangeControl();
        periodDynamicControl = new Components.Dynamic.PeriodDynamicControl();
        titlesControl = new Components.Dynamic.TitlesControl();
        chb_InclCompare = new CheckEdit();
        budgetDynamicControl = new Components.Dynamic.BudgetDynamicControl();
        sectionControlOtherOption = new BaseOptionsControl();

        panel.SuspendLayout();
        ( costCenterRangeControl as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( periodDynamicControl as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( titlesControl as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( chb_InclCompare.Properties as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( budgetDynamicControl as System.ComponentModel.ISupportInitialize )?.BeginInit();
        ( sectionControlOtherOption as System.ComponentModel.ISupportInitialize )?.BeginInit();

        SuspendLayout();

        // 
        // panel
        // 
        panel.Controls.Add( sectionControlOtherOption );
        panel.Controls.Add( titlesControl );
        panel.Controls.Add( costCenterRangeControl );
        panel.Controls.Add( budgetDynamicControl );
        panel.Controls.Add( periodDynamicControl );
        resources.ApplyResources( panel, "panel" );

        // 
        // labelReportName
        // 
        labelReportName.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject( "labelReportName.Appearance.Font" ) ) );
        labelReportName.Appearance.Options.UseFont = true;
        resources.ApplyResources( labelReportName, "labelReportName" );

        // 
        // costCenterRangeControl
        // 
        costCenterRangeControl.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "costCenterRangeControl.Appearance.BackColor" ) ) );
        costCenterRangeControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( costCenterRangeControl, "costCenterRangeControl" );
        costCenterRangeControl.Name = "costCenterRangeControl";
        costCenterRangeControl.PaddingBottom = 20;
        costCenterRangeControl.PaddingSpace = 12;
        costCenterRangeControl.PaddingTop = 16;
        costCenterRangeControl.SubTitle = "Subtitle";
        costCenterRangeControl.Title = "Cost Center";
        costCenterRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;

        // 
        // periodDynamicControl
        // 
        periodDynamicControl.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "periodDynamicControl.Appearance.BackColor" ) ) );
        periodDynamicControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( periodDynamicControl, "periodDynamicControl" );
        periodDynamicControl.Name = "periodDynamicControl";
        periodDynamicControl.PaddingBottom = 20;
        periodDynamicControl.PaddingSpace = 12;
        periodDynamicControl.PaddingTop = 16;
        periodDynamicControl.SubTitle = "Subtitle";
        periodDynamicControl.Title = "Period";
        periodDynamicControl.ViewStyle = TitleControl.Style.WithoutSubTitle;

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
        // chb_InclCompare
        // 
        resources.ApplyResources( chb_InclCompare, "chb_InclCompare" );
        chb_InclCompare.Name = "chb_InclCompare";
        chb_InclCompare.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject( "chb_InclCompare.Properties.Appearance.Font" );
        chb_InclCompare.Properties.Appearance.Options.UseFont = true;
        chb_InclCompare.Properties.Caption = resources.GetString( "chb_InclCompare.Properties.Caption" );
        // 
        // budgetDynamicControl
        // 
        budgetDynamicControl.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "budgetDynamicControl.Appearance.BackColor" ) ) );
        budgetDynamicControl.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( budgetDynamicControl, "budgetDynamicControl" );
        budgetDynamicControl.Name = "budgetDynamicControl";
        budgetDynamicControl.PaddingBottom = 20;
        budgetDynamicControl.PaddingSpace = 12;
        budgetDynamicControl.PaddingTop = 16;
        budgetDynamicControl.SubTitle = "Subtitle";
        budgetDynamicControl.Title = "Budget";
        budgetDynamicControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // sectionControlOtherOption
        // 
        sectionControlOtherOption.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "sectionControlOtherOption.Appearance.BackColor" ) ) );
        sectionControlOtherOption.Appearance.Options.UseBackColor = true;
        resources.ApplyResources( sectionControlOtherOption, "sectionControlOtherOption" );
        sectionControlOtherOption.Name = "sectionControlOtherOption";
        sectionControlOtherOption.PaddingBottom = 10;
        sectionControlOtherOption.PaddingSpace = 12;
        sectionControlOtherOption.PaddingTop = 16;
        sectionControlOtherOption.PanelControls.Add( chb_InclCompare );
        sectionControlOtherOption.SubTitle = "Subtitle";
        sectionControlOtherOption.Title = "Other option setting";
        sectionControlOtherOption.ViewStyle = TitleControl.Style.WithoutSubTitle;

        // 
        // CostCenterBudgetAmountView
        // 
        Appearance.BackColor = (System.Drawing.Color)resources.GetObject( "CostCenterBudgetAmountView.Appearance.BackColor" );
        Appearance.Options.UseBackColor = true;
        resources.ApplyResources( this, "$this" );
        AutoScaleMode = AutoScaleMode.Font;
        Name = "CostCenterBudgetAmountView";
        panel.ResumeLayout( false );
        panel.PerformLayout();
        ( costCenterRangeControl as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( periodDynamicControl as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( titlesControl as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( chb_InclCompare.Properties as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( budgetDynamicControl as System.ComponentModel.ISupportInitialize )?.EndInit();
        ( sectionControlOtherOption as System.ComponentModel.ISupportInitialize )?.EndInit();
        ResumeLayout( false );
    }

    private IContainer? components;
    private Components.CostCenterRangeControl costCenterRangeControl = null!;
    private Components.Dynamic.PeriodDynamicControl periodDynamicControl = null!;
    private Components.Dynamic.TitlesControl titlesControl = null!;
    private CheckEdit chb_InclCompare = null!;
    private Components.BaseOptionsControl sectionControlOtherOption = null!;
    private Components.Dynamic.BudgetDynamicControl budgetDynamicControl = null!;
    #endregion
}
