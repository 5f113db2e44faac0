/*
 * Binds the view model's VAT period items to a check tree list, preselects the item matching the
 * current range on activation, and reacts to the user's choice. Picking the custom-period entry
 * asks the view model to show a custom range, while picking an item with a known range stores that
 * range and asks to close. The selection handler is attached on each activation and detached when
 * that activation's disposables are disposed.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Views.Common.Controls;
using ReactiveUI;
using VatDateRange = Obbenix.Fa.Rest.Client.Services.Vats.VatDateRange;

namespace Obbenix.Fa.Client.Views.Vats;

public partial class VatPeriodSelectionView : XtraUserControl, IViewFor<VatPeriodSelectionViewModel>
{
    /// <summary>
    /// Id of the entry for adding a custom period; selecting it never changes SelectedRange.
    /// </summary>
    private const int CustomPeriodAddingId = -3;
    
    /// <summary>
    /// Set only after InitializeComponent, so activation does nothing before the controls exist.
    /// </summary>
    private bool _initialized;

    public VatPeriodSelectionView()
    {
        InitializeComponent();
        
        _initialized = true;
        
        BackColor = Common.Style.AppColors.NeutralBackground1.Color;
        
        this.WhenActivated(OnWhenActivated);
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        if (ViewModel == null || !_initialized)
        {
            return;
        }

        checkTreeListControl.SetDataSource(ViewModel.Items);

        var selectedItemId = ViewModel.GetItemIdByRange(ViewModel.SelectedRange);
        if (selectedItemId.HasValue)
        {
            checkTreeListControl.SelectItemById(selectedItemId.Value);
        }

        // Subscribed after preselecting, so the preselection above does not reach
        // OnSelectedItemChanged and close the view.
        checkTreeListControl.SelectedItemChanged += OnSelectedItemChanged;
        
        disposables.Add(Disposable.Create(() =>
        {
            checkTreeListControl.SelectedItemChanged -= OnSelectedItemChanged;
        }));
    }

    private void OnSelectedItemChanged(object sender, ItemViewModel item)
    {
        if (ViewModel == null || item == null)
        {
            return;
        }

        if (item.Id == CustomPeriodAddingId)
        {
            ViewModel.RequestShowCustomRange();

            return;
        }

        VatDateRange range = ViewModel.GetRangeByItemId(item.Id);
        // A null range means the id matched no range, so the choice is ignored and the view stays
        // open.
        if (range != null)
        {
            ViewModel.SelectedRange = range;
            ViewModel.RequestClose();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public VatPeriodSelectionViewModel ViewModel { get; set; }

    object IViewFor.ViewModel
    {
        get => ViewModel;

        // A value of another type sets ViewModel to null, which makes activation and selection
        // handling return early.
        set => ViewModel = value as VatPeriodSelectionViewModel;
    }
}
