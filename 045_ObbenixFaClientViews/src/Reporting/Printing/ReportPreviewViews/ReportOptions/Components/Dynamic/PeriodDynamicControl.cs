/*
 * Binds a PeriodDynamicViewModel to a period section made of two date editors, a fiscal-year
 * lookup with a static-year checkbox, a validation message area and a row of preset range pills.
 * AssignPeriodDynamic wires the bindings and subscriptions into the caller's CompositeDisposable,
 * so disposing that collection ends them and detaches the pill click handler. Clicking a pill
 * sends its RangeMask to the view model's SelectDataRange command.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic;

public partial class PeriodDynamicControl : SectionControl, IViewFor<PeriodDynamicViewModel>
{
    #region Fields and Properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public PeriodDynamicViewModel? ViewModel { get; set; }

    /// <summary>
    /// Explicit IViewFor implementation; setting a value of any other type stores null because of
    /// the as cast.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as PeriodDynamicViewModel;
    }
    #endregion

    public PeriodDynamicControl()
    {
        InitializeComponent();
    }

    #region Public Functions
    public void AssignPeriodDynamic(PeriodDynamicViewModel viewModel, CompositeDisposable disposables)
    {
        ViewModel = viewModel;
        ArgumentNullException.ThrowIfNull(viewModel);

        ControlHelper.ApplyResources(this, viewModel);

        this.Bind(ViewModel, x => x.DateFrom, x => x.dateFrom.DateTime).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.DateUntil, x => x.dateTo.DateTime)
                .DisposeWith(disposables);
        // The same MinDate and MaxDate values bound both editors, so the from and to dates share
        // one allowed range.
        this.Bind(ViewModel, x => x.MinDate, x => x.dateFrom.Properties.MinValue)
                .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.MaxDate, x => x.dateFrom.Properties.MaxValue)
                .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.MinDate, x => x.dateTo.Properties.MinValue)
              .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.MaxDate, x => x.dateTo.Properties.MaxValue)
              .DisposeWith(disposables);

        this.Bind(ViewModel, x => x.CurrentYear, x => x.lookUpFiscalYear.EditValue).DisposeWith(disposables);
        // Years flows one way into the lookup's data source, and each new list replaces the
        // previous one.
        ViewModel.WhenAnyValue(x => x.Years)
                 .Subscribe(x => lookUpFiscalYear.Properties.DataSource = x)
                 .DisposeWith(disposables);

        this.Bind(ViewModel, x => x.StaticYear, x => x.chbStaticFiscalYear.Checked).DisposeWith(disposables);

        exeptionMessageControl.Bind(ViewModel.Validation, disposables);

        ViewModel.WhenAnyValue(x => x.Ranges)
                 .Subscribe(ranges =>
                 {
                     // Layout is suspended while the pills are rebuilt, so the control lays out
                     // once after SetPills.
                     pillsControl.SuspendLayout();
                     pillsControl.SetPills(ranges.Select(range => new PillData(range.Name, range, null, null, true)).ToArray());
                     pillsControl.ResumeLayout();
                     pillsControl.AutoScroll = false;
                 })
                 .DisposeWith(disposables);

        pillsControl.PillClicked += OnPillClicked;

        // Registering the removal here means disposing the collection also detaches the click
        // handler.
        disposables.Add(
            Disposable.Create(() => pillsControl.PillClicked -= OnPillClicked)
        );

        void OnPillClicked(object? sender, PillEventArgs e)
        {
            if (ViewModel != null)
            {
                // The Tag is the RangeMask stored when the pills were built from Ranges above.
                var range = (RangeMask)e.Pill.Tag!;
                ViewModel.SelectDataRange.Execute(range).Subscribe().DisposeWith(disposables);
            }
        }
    }
    #endregion
}
