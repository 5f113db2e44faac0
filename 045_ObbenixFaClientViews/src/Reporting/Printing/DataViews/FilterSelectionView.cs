/*
 * Shows a lookup of data views with a "..." button beside it for showing the chosen one. Once
 * activated, the lookup's selected value is two-way bound to the view model's CurrentDataViewInfo.
 * Each new DataViews list becomes the lookup's data source, displayed by Name. The button runs the
 * ShowDataView command.
 */
using System.ComponentModel;
using ReactiveUI;
using ReactiveUI.WinForms;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.DataViews;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews
{
    public partial class FilterSelectionView : DevExpress.XtraEditors.XtraUserControl, IViewFor<FilterSelectionViewModel>
    {
        #region IViewFor
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterSelectionViewModel ViewModel { get; set; }
        
        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = value as FilterSelectionViewModel;
        }
        
        #endregion IViewFor

        public FilterSelectionView()
        {
            InitializeComponent();
            // In the designer the constructor stops after building the layout, so no bindings that
            // need a view model are created.
            if (this.IsInDesignMode())
            {
                return;
            }

            this.WhenActivated((Action<IDisposable> disposables) =>
            {
                // A view model must be assigned before the control is activated, otherwise
                // activation throws.
                ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

                this
                    .Bind(ViewModel, x => x.CurrentDataViewInfo, x => x.lookUpEditFilter.EditValue);

                ViewModel
                    .WhenAnyValue(x => x.DataViews)
                    .Subscribe(x =>
                        {
                            lookUpEditFilter.Properties.DataSource = x;
                            lookUpEditFilter.Properties.DisplayMember = nameof(DataViewInfo.Name);
                        }
                    );

                filterSimpleButton.BindCommand(ViewModel.ShowDataView);
            });

            // Whenever the lookup resizes, the button's maximum size is capped to the lookup's
            // current size.
            lookUpEditFilter.SizeChanged += (_, _) =>
            {
                filterSimpleButton.MaximumSize = lookUpEditFilter.Size;
            };
        }
    }
}
