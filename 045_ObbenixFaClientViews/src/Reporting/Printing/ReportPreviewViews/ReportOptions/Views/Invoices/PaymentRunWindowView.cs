/*
 * Shows the view model's Items in a read-only grid with row checkboxes for multi-select and a
 * search box, and keeps the grid's column layout between sessions. On activation it requires a
 * view model, restores the saved layout under a fixed key, focuses the search box, replaces the
 * grid's data source each time Items changes, and saves the layout whenever the grid reports a
 * layout change.
 */
using System.ComponentModel;
using DevExpress.XtraLayout.Converter;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Views.Common.StateManagement.Extensions;
using ViewForMixins = ReactiveUI.ViewForMixins;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices;

public partial class PaymentRunWindowView : DevExpress.XtraEditors.XtraUserControl, IViewFor<PaymentRunSelectionViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PaymentRunSelectionViewModel ViewModel
    {
        get;
        set;
    }

    object IViewFor.ViewModel
    {
        get => ViewModel;
        // A view model of any other type is stored as null, so activation then fails the null
        // check instead of showing an empty grid.
        set => ViewModel = value as PaymentRunSelectionViewModel;
    }

    /// <summary>
    /// The same key is used to restore and to save, so changing it leaves any layout already stored
    /// unused.
    /// </summary>
    private const string gridId = "payment-run-grid-reports";

    public PaymentRunWindowView()
    {
        InitializeComponent();

        if (this.IsInDesignMode())
        {
            return;
        }

        ViewForMixins.WhenActivated(this, disposables =>
        {
            ArgumentNullException.ThrowIfNull(ViewModel);

            ClientModule.GetRequiredService<IStateManager>()
                .RestoreGridLayout(gridView, gridId);

            searchControl.Focus();

            ViewModel
                .WhenAnyValue(x => x.Items)
                .Subscribe(payments =>
                {
                    gridControl.DataSource = payments;
                });

            // This handler is attached only after the restore, so the restore itself is not saved
            // back.
            gridView.Layout += (s, e) =>
                ClientModule.GetRequiredService<IStateManager>()
                .SaveGridLayout(gridView, gridId);
        });
    }
}
