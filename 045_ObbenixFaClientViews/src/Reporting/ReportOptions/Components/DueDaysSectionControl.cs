/*
 * Shows six numeric day editors, laid out by the designer, and ties them to a liquidity planning
 * view model. The constructor gives each editor its blank-input handling. AssignDueDays must then
 * be called to apply resources and bind each editor to an option, with binding lifetimes owned by
 * the supplied disposables.
 */
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public partial class DueDaysSectionControl : SectionControl
{
    public DueDaysSectionControl()
    {
        InitializeComponent();
        
        ConfigureTextEdit(dateEditDays1);
        ConfigureTextEdit(dateEditDays2);
        ConfigureTextEdit(dateEditDays3);
        ConfigureTextEdit(dateEditDays4);
        ConfigureTextEdit(dateEditDays5);
        ConfigureTextEdit(dateEditDays6);
    }
    
    public void AssignDueDays(LiquidityPlaningViewModel viewModel, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, viewModel);
        
        // Option keys are zero-based while editor names start at one, so dateEditDays1 binds to
        // "dueWithnDays0" and dateEditDays6 to "dueWithnDays5".
        dateEditDays1.BindDynamicOptions("EditValue", viewModel.Options, "dueWithnDays0", disposables);
        dateEditDays2.BindDynamicOptions("EditValue", viewModel.Options, "dueWithnDays1", disposables);
        dateEditDays3.BindDynamicOptions("EditValue", viewModel.Options, "dueWithnDays2", disposables);
        dateEditDays4.BindDynamicOptions("EditValue", viewModel.Options, "dueWithnDays3", disposables);
        dateEditDays5.BindDynamicOptions("EditValue", viewModel.Options, "dueWithnDays4", disposables);
        dateEditDays6.BindDynamicOptions("EditValue", viewModel.Options, "dueWithnDays5", disposables);
    }
    
    private void ConfigureTextEdit(TextEdit edit)
    {
        edit.Leave += (s, e) =>
        {
            // Clearing an editor and tabbing away resets its value to 0 rather than leaving it
            // empty.
            if (string.IsNullOrWhiteSpace(edit.Text))
            {
                edit.EditValue = 0;
            }
        };
    }
}
