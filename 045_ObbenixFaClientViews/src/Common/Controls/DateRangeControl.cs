/*
 * Connects a date-range view model to this control's editors: a fiscal-year from/to pair with a
 * fixed-dates check box, an optional previous-year from/to pair with a reset button, and a row of
 * preset pills. AssignDateRange is the entry point. It binds the allowed date bounds,
 * report-option values, validation and pills for the current year, then calls
 * AssignDateRangeWithPreviousYear when the view model carries a previous year. Every binding,
 * subscription and event hook is added to the caller's CompositeDisposable, so disposing it
 * detaches the control, and each call adds a new set. SelectionStyle is the one switch that shows
 * or hides the previous-year panel.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public partial class DateRangeControl : XtraUserControl, IViewFor<DateRangeViewModel>, ISupportInitialize
{
    /// <summary>
    /// WithFY hides the previous-year panel and the fiscal-year heading, and WithFYAndPY shows
    /// both.
    /// </summary>
    public enum DateRangeSelectionStyle
    {
        WithFY,
        WithFYAndPY
    };

    /// <summary>
    /// Because the field starts at WithFYAndPY, assigning WithFYAndPY first changes nothing, and
    /// only a different value runs the switch.
    /// </summary>
    private DateRangeSelectionStyle _dateRangeSelectionStyle = DateRangeSelectionStyle.WithFYAndPY;

    public DateRangeControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Set by BeginInit and cleared by EndInit.
    /// </summary>
    protected bool IsInitializing { get; set; }

    /// <summary>
    /// This explicit property holds the value, and the typed ViewModel below casts it, so an object
    /// of any other type reads back as null.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get;
        set;
    }


    /// <summary>
    /// Hidden from designer serialization so that a runtime view model is never written into
    /// designer code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public DateRangeViewModel? ViewModel
    {
        get => ((IViewFor)this).ViewModel as DateRangeViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public DateRangeSelectionStyle SelectionStyle
    {
        get => _dateRangeSelectionStyle;
        set
        {
            // Setting the style to its current value skips the switch, so visibility is only
            // touched on a real change.
            if (_dateRangeSelectionStyle != value)
            {
                _dateRangeSelectionStyle = value;

                switch (_dateRangeSelectionStyle)
                {
                    case DateRangeSelectionStyle.WithFY:
                        panelPreviousYear.Visible = false;
                        lbl_FiscalYear.Visible = false;
                        break;
                    case DateRangeSelectionStyle.WithFYAndPY:
                        panelPreviousYear.Visible = true;
                        lbl_FiscalYear.Visible = true;
                        break;
                }
            }
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        AutoResize();
    }

    private void AutoResize()
    {
        // Equal minimum and maximum widths of 537 with height 0 fix the width but leave the height
        // free, so GrowAndShrink autosizing lets the height follow whichever panels are visible.
        this.MinimumSize = new Size(537, 0);
        this.MaximumSize = new Size(537, 0);
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.AutoSize = true;
        this.Size = this.GetPreferredSize(MinimumSize);
    }

    /// <summary>
    /// Pairs with EndInit, which resumes layout and forces one layout pass.
    /// </summary>
    public void BeginInit()
    {
        IsInitializing = true;
        SuspendLayout();
    }

    public void EndInit()
    {
        IsInitializing = false;
        ResumeLayout(true);
    }


    public void AssignDateRange(
        DateRangeViewModel dateRangeViewModel,
        CompositeDisposable disposables)
    {
        // Layout stays suspended across all bindings and the style change so they cause one layout
        // pass at ResumeLayout(true) instead of many.
        SuspendLayout();

        this.ApplyResources(dateRangeViewModel);

        // Assigned before any binding because the validation binding below and the pill click
        // handler both read ViewModel.
        ViewModel = dateRangeViewModel;

        // Both editors get the same MinimumDate and MaximumDate, so the from and to dates are held
        // to one shared range.
        this
            .Bind(dateRangeViewModel, x => x.MinimumDate, x => x.dateFrom.Properties.MinValue)
            .DisposeWith(disposables);

        this
            .Bind(dateRangeViewModel, x => x.MaximumDate, x => x.dateFrom.Properties.MaxValue)
            .DisposeWith(disposables);

        this
            .Bind(dateRangeViewModel, x => x.MinimumDate, x => x.dateTo.Properties.MinValue)
            .DisposeWith(disposables);

        this
            .Bind(dateRangeViewModel, x => x.MaximumDate, x => x.dateTo.Properties.MaxValue)
            .DisposeWith(disposables);

        // The editor values are stored as named report options, not as view model properties. The
        // check box uses the fixed option key customPeriod.
        dateFrom.BindDynamicOptions(
            "DateTime",
            dateRangeViewModel.ReportOptions,
            dateRangeViewModel.DateFromOptionName,
            disposables);

        dateTo.BindDynamicOptions(
            "DateTime",
            dateRangeViewModel.ReportOptions,
            dateRangeViewModel.DateUntilOptionName,
            disposables);
        chk_fixedDates.BindDynamicOptions(
            "Checked",
            dateRangeViewModel.ReportOptions,
            "customPeriod",
            disposables);

        exceptionMessageControlFY.Bind(ViewModel.Validation, disposables);

        this
            .Bind(dateRangeViewModel, x => x.Enabled, x => x.panelFiscalYear.Enabled)
            .DisposeWith(disposables);

        // Each new Ranges value rebuilds every pill, and each pill's tag is its range object,
        // which the click handler later matches as a RangeMask.
        dateRangeViewModel.WhenAnyValue(x => x.Ranges)
            .Subscribe(ranges =>
            {
                pillsControl.SuspendLayout();
                pillsControl.SetPills(
                    ranges.Select(range => new PillData(range.Name, range)).ToArray()
                );
                pillsControl.ResumeLayout();
            })
            .DisposeWith(disposables);

        pillsControl.PillClicked += PillsControlOnPillClicked;

        // The handler is a local function, so this disposable is the only way it is unhooked from
        // pillsControl.
        disposables.Add(Disposable.Create((() => { pillsControl.PillClicked -= PillsControlOnPillClicked; })));

        // Initial UI config
        if (dateRangeViewModel is DateRangeWithPreviousYearViewModel dateRangeWithPreviousYearViewModel)
        {
            // Any other view model type goes straight to WithFY, and no previous-year bindings are
            // made.
            AssignDateRangeWithPreviousYear(dateRangeWithPreviousYearViewModel, disposables);
        }
        else
        {
            SelectionStyle = DateRangeSelectionStyle.WithFY;
        }

        // React to pill selection
        dateRangeViewModel.WhenAnyValue(x => x.SelectedRange)
            .Subscribe(pillsControl.SelectByTag)
            .DisposeWith(disposables);

        ResumeLayout(true);
        return;

        void PillsControlOnPillClicked(object? sender, PillEventArgs e)
        {
            // Clicks are ignored when no view model is set or the tag is not a RangeMask. The
            // ReactiveCommand only runs once Subscribe is called, and each click adds one more
            // subscription to disposables.
            if (ViewModel is not null && e.Pill.Tag is RangeMask rangeMask)
            {
                ViewModel.SelectDataRange
                    .Execute(rangeMask)
                    .Subscribe()
                    .DisposeWith(disposables);
            }
        }
    }

    private void AssignDateRangeWithPreviousYear(
        DateRangeWithPreviousYearViewModel dateRangeViewModel,
        CompositeDisposable disposables)
    {
        // With no previous year, the method returns before the PreviousFiscalYear subscription
        // below, so a later change to that property is not observed by this control.
        if (dateRangeViewModel.PreviousFiscalYear == FiscalYear.None)
        {
            SelectionStyle = DateRangeSelectionStyle.WithFY;
            return;
        }

        this
            .Bind(dateRangeViewModel, x => x.MinimumPreviousYearDate, x => x.dateFromPY.Properties.MinValue)
            .DisposeWith(disposables);

        this
            .Bind(dateRangeViewModel, x => x.MaximumPreviousYearDate, x => x.dateFromPY.Properties.MaxValue)
            .DisposeWith(disposables);

        this
            .Bind(dateRangeViewModel, x => x.MinimumPreviousYearDate, x => x.dateToPY.Properties.MinValue)
            .DisposeWith(disposables);

        this
            .Bind(dateRangeViewModel, x => x.MaximumPreviousYearDate, x => x.dateToPY.Properties.MaxValue)
            .DisposeWith(disposables);

        dateFromPY.BindDynamicOptions(
            "DateTime",
            dateRangeViewModel.ReportOptions,
            dateRangeViewModel.DatePreviousYearFromOptionName,
            disposables);

        dateToPY.BindDynamicOptions(
            "DateTime",
            dateRangeViewModel.ReportOptions,
            dateRangeViewModel.DatePreviousYearUntilOptionName,
            disposables);


        dateRangeViewModel.ResetPreviousYearDatesCommand.IsExecuting
            .Where(x => x == false)
            .Subscribe(_ =>
            {
                // When we reset the previous year dates, the date minimum and maximum
                // also reset because they depend on the previous year dates.
                // This causes that the buttons of the date selection to loose the focus
                // So, to aoid this, getting back the focus to the button
                btn_resetPYDate.Focus();
            })
            .DisposeWith(disposables);

        // BindCommand runs the command on click and follows its CanExecute for the button's
        // enabled state.
        btn_resetPYDate.BindCommand(dateRangeViewModel.ResetPreviousYearDatesCommand)
            .DisposeWith(disposables);


        this
            .Bind(dateRangeViewModel, x => x.PreviousFiscalYearEnabled, x => x.panelPreviousYear.Enabled)
            .DisposeWith(disposables);

        exceptionMessageControlPY.Bind(dateRangeViewModel.ValidationPreviousYear, disposables);


        // WhenAnyValue emits the current value at once, so the style is set immediately and then
        // follows each later change.
        dateRangeViewModel
            .WhenAnyValue(x => x.PreviousFiscalYear)
            .Subscribe(x =>
            {
                if (x == FiscalYear.None)
                    SelectionStyle = DateRangeSelectionStyle.WithFY;
                else
                    SelectionStyle = DateRangeSelectionStyle.WithFYAndPY;
            })
            .DisposeWith(disposables);
    }


    /// <summary>
    /// The parameters shadow the dateFrom and dateTo fields, so only the editors passed in are
    /// changed. For example, passing 1 Jan and 31 Dec gives both editors the same bounds.
    /// </summary>
    public void ChangeMinMaxValue(DateTime minDate,
        DateTime maxDate,
        DateEdit dateFrom,
        DateEdit dateTo)
    {
        dateFrom.Properties.MinValue = minDate;
        dateFrom.Properties.MaxValue = maxDate;
        dateTo.Properties.MinValue = minDate;
        dateTo.Properties.MaxValue = maxDate;
    }
}
