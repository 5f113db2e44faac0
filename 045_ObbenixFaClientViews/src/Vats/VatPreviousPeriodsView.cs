/*
 * Shows the view model's items in a check tree list and writes the user's pick back to it. Each
 * activation loads the items, preselects any stored id and subscribes to selection changes, then
 * unsubscribes when the activation is disposed. A selection stores the item's id, then calls
 * RequestClose.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using ReactiveUI;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Vats
{
    public partial class VatPreviousPeriodsView : XtraUserControl, IViewFor<VatPreviousPeriodsViewModel>
    {
        public VatPreviousPeriodsView()
        {
            BackColor = AppColors.NeutralBackground1.Color;
            InitializeComponent();
            this.WhenActivated(OnWhenActivated);
        }

        #region IViewFor implementation

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VatPreviousPeriodsViewModel ViewModel { get; set; }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // A model of another type becomes null through the as cast rather than throwing.
            set => ViewModel = value as VatPreviousPeriodsViewModel;
        }

        #endregion

        private void OnWhenActivated(CompositeDisposable disposables)
        {
            // Without a model, nothing is bound and no handler is attached.
            if (ViewModel == null)
                return;

            checkTreeListControl.SetDataSource(ViewModel.Items);

            if (ViewModel.SelectedId.HasValue)
            {
                checkTreeListControl.SelectItemById(ViewModel.SelectedId.Value);
            }

            checkTreeListControl.SelectedItemChanged += OnSelectedItemChanged;
            // Detaching on deactivation keeps repeated activations from stacking duplicate
            // handlers.
            disposables.Add(Disposable.Create(() => checkTreeListControl.SelectedItemChanged -= OnSelectedItemChanged));
        }

        private void OnSelectedItemChanged(object? sender, ItemViewModel? item)
        {
            if (ViewModel == null || item == null)
                return;

            ViewModel.SelectedId = item.Id;
            ViewModel.RequestClose();
        }
    }
}
