/*
 * Lets the user pick a date period, bound through ReactiveUI to
 * CostCenterPeriodHotOptionsViewModel. On activation it two-way binds the From and To date
 * editors, rebuilds the pills whenever the view model's Ranges change, sends each clicked pill's
 * DateRange to SelectDataRange, and wires OK and close to commands. Assigning a non-null view
 * model hides the previous-year section and shrinks the control to fit.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using ReactiveUI;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions.Periods;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Extensions;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Extensions;

namespace Obbenix.Fa.Client.Views.Cockpit;

public partial class CostCenterPeriodHotOptionsView : XtraUserControl, IViewFor<CostCenterPeriodHotOptionsViewModel>
{
    public CostCenterPeriodHotOptionsView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // The view model must be assigned before activation; otherwise activation throws.
            ArgumentNullException.ThrowIfNull(ViewModel);

            this.Bind(ViewModel,
                vm=>vm.DateFrom,
                view=>view.dateFrom.EditValue)
            .DisposeWith(disposable);

            this.Bind(ViewModel,
                    vm => vm.DateUntil,
                    view => view.dateTo.EditValue)
                .DisposeWith(disposable);

            ViewModel.WhenAnyValue(x=>x.Ranges)
                .Subscribe(ranges =>
                {
                    // Suspending layout lets the whole pill set be replaced with a single layout
                    // pass.
                    this.pillsControl.SuspendLayout();
                    this.pillsControl.SetPills(ranges.Select(range => new PillData(range.Name, range)).ToArray());
                    this.pillsControl.ResumeLayout();
                })
                .DisposeWith(disposable);

            void pillsControl_PillClicked(object sender, PillEventArgs e)
            {
                if (this.ViewModel is null) return;

                // The cast relies on each pill's Tag being the DateRange set when the pills were
                // built.
                var ranges = (DateRange)e.Pill.Tag;
                this.ViewModel.SelectDataRange.Execute(ranges).Subscribe().DisposeWith(disposable);
            }

            this.pillsControl.PillClicked += pillsControl_PillClicked;

            // Unhooking on deactivation keeps repeated activations from stacking click handlers.
            disposable.Add(Disposable.Create(() =>
                this.pillsControl.PillClicked -= pillsControl_PillClicked));

            btnOK.BindCommand(ViewModel!.ApplyCommand);
            btnClose.BindCommand(ViewModel.CloseCommand);

        });
    }

    private void ViewModelSet()
    {
        // With the designer sizes, 400 − 13 − 10 gives a height of 377. Equal minimum and maximum
        // sizes fix the control at that size.
        var size = new Size(Width, Height - labelPrevYear.Height - tableLayoutPanelPrevFY.Height);
        this.MinimumSize = size;
        this.MaximumSize = size;

        this.Size = size;

        labelPrevYear.Visible = false;
        tableLayoutPanelPrevFY.Visible = false;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CostCenterPeriodHotOptionsViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => this.ViewModel;

        set
        {
            // A value of another type becomes null, and the layout is left unchanged.
            this.ViewModel = value as CostCenterPeriodHotOptionsViewModel;
            
            if (this.ViewModel is not null)
                this.ViewModelSet();
        }
    }
}
