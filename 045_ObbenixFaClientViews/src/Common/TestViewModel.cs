/*
 * Builds a dialog view model around one BaseReportOptionsViewModel whose Options hold the current
 * and previous fiscal year bounds. Two date range view models are created over that same options
 * object, so both read the same keys.
 */
using ReactiveUI;
using System.Reactive;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Views.Common;

public class TestViewModel : ViewModelBase, IDialogViewModel
{
    public ReactiveCommand<Unit, bool> OkCommand { get; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; }

    public BaseReportOptionsViewModel BaseViewModel { get; }
    public DateRangeViewModel DateRangeViewModel { get; }
    public DateRangeWithPreviousYearViewModel DateRangeWithPreviousYearViewModel { get; }

    public TestViewModel()
    {
        var baseViewModel = new BaseReportOptionsViewModel();
        // .Date drops the time of day. option1 and option2 are the current year's start and end,
        // and option3 and option4 are the previous year's.
        baseViewModel.Options["option1"] = baseViewModel.Context.CurrentFiscalYear.DateFrom.Date;
        baseViewModel.Options["option2"] = baseViewModel.Context.CurrentFiscalYear.DateUntil.Date;
        baseViewModel.Options["option3"] = baseViewModel.Context.PreviousFiscalYear.DateFrom.Date;
        baseViewModel.Options["option4"] = baseViewModel.Context.PreviousFiscalYear.DateUntil.Date;

        BaseViewModel = baseViewModel;
        // DateRangeViewModel gets only the current-year keys, while the previous-year variant gets
        // all four.
        DateRangeViewModel = new DateRangeViewModel(baseViewModel, "option1", "option2");
        DateRangeWithPreviousYearViewModel = new DateRangeWithPreviousYearViewModel(baseViewModel, "option1", "option2", "option3", "option4");

        // Both commands call CloseViewModel and then yield true, so the command result is true
        // whichever button closes the dialog.
        OkCommand = ReactiveCommand.Create(() =>
        {
            this.CloseViewModel();
            return true;
        });

        CancelCommand = ReactiveCommand.Create(() =>
        {
            this.CloseViewModel();
            return true;
        });
    }
}
