/*
 * Hosts a filter editor: a back button, a growing column of FilterView rows inside filtersGroup, a
 * "+" button and a Save/Cancel footer. On activation the buttons are bound to view model commands,
 * with Back and Cancel both running CloseCommand. Every non-null UsedFilters list is then
 * reconciled against the existing rows, so matching rows are kept and only added or removed
 * entries change the layout.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ReactiveUI;
using ReactiveUI.WinForms;
using Obbenix.Fa.Client.Framework.Presentation.DataViews;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews
{
    public partial class FilteringView : XtraUserControl, IViewFor<FilteringViewModel>
    {
        public FilteringView()
        {
            InitializeComponent();
            if (this.IsInDesignMode())
            {
                return;
            }

            // Bindings are created per activation and tied to the activation's disposables, so
            // they are released on deactivation.
            this.WhenActivated(OnWhenActivated);
        }

        #region IViewFor

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilteringViewModel ViewModel { get; set; }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = value as FilteringViewModel;
        }

        #endregion

        private void OnWhenActivated(CompositeDisposable disposables)
        {
            // The view model must be assigned before activation, since every binding below reads
            // from it.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            simpleButtonAdd
                .BindCommand(ViewModel.AddEmptyFilter)
                .DisposeWith(disposables);

            buttonBack
                .BindCommand(ViewModel.CloseCommand)
                .DisposeWith(disposables);

            buttonSave
                .BindCommand(ViewModel.SaveCommand)
                .DisposeWith(disposables);

            buttonCancel
                .BindCommand(ViewModel.CloseCommand)
                .DisposeWith(disposables);

            // Null lists are skipped. Each later list, including the current value on
            // subscription, reconciles the rows.
            ViewModel
                .WhenAnyValue(x => x.UsedFilters)
                .WhereNotNull()
                .Subscribe(UpdateUsedFilters)
                .DisposeWith(disposables);
        }

        /// <summary>
        /// Reconciles the rows in filtersGroup with the filter list by position: more filters
        /// rebind the existing rows and append rows for the extra entries, fewer filters drop rows
        /// whose view model no longer matches its index and then reconcile again, and equal counts
        /// rebind each row in place.
        /// </summary>
        private void UpdateUsedFilters(IReadOnlyList<FilterViewModel> filters)
        {
            var filtersCount = filtersGroup.Items.Count;
            if (filtersCount == 0)
            {
                // An empty group is shrunk to one pixel high before any rows are added.
                filtersGroup.Height = 1;
            }

            if (filtersCount != filters.Count)
            {
                if (filtersCount < filters.Count)
                {
                    // Rows that already exist are reused by position, and only their view model is
                    // replaced.
                    for (var i = 0; i < filtersCount; i++)
                    {
                        ((FilterView)((LayoutControlItem)filtersGroup.Items[i]).Control).ViewModel = filters[i];
                    }

                    var location = new Point(13, buttonBack.Bottom + filtersGroup.Padding.Top);
                    var itemLocation = new Point(0, 0);
                    for (var i = filtersCount; i < filters.Count; i++)
                    {
                        var filterView = new FilterView();
                        // Items.Count grows with each AddItem. Adding three filters to an empty
                        // group therefore makes the first row MaximumSize.Height tall and the next
                        // two MinimumSize.Height tall.
                        var filterViewHeight = filtersGroup.Items.Count == 0 ? filterView.MaximumSize.Height : filterView.MinimumSize.Height;
                        filterView.Location = location;
                        filterView.Padding = new Padding(0);
                        filterView.Size = new Size(filtersGroup.Width, filterViewHeight);
                        filterView.ViewModel = filters[i];
                        var layoutControlItem = new LayoutControlItem();
                        layoutControlItem.Location = itemLocation;
                        layoutControlItem.Size = new Size(filtersGroup.Width, filterViewHeight);
                        layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
                        layoutControlItem.TextVisible = false;
                        layoutControlItem.Control = filterView;
                        filtersGroup.AddItem(layoutControlItem);
                    }

                    return;
                }

                // A row is dropped when its view model is not the same instance as the filter at
                // its index, or when its index is past the end of the list. Decrementing index
                // rechecks the row that shifted into this slot. Example: rows [A,B,C] and filters
                // [A,C]: B is removed, C shifts to index 1 and matches, leaving two rows.
                for (int index = 0; index < filtersCount; index++)
                {
                    var newViewModel = index < filters.Count ? filters[index] : null;
                    var layoutControl = (LayoutControlItem)filtersGroup.Items[index];
                    var filterView = (FilterView)layoutControl.Control;
                    if (!ReferenceEquals(filterView.ViewModel, newViewModel))
                    {
                        filtersGroup.RemoveAt(index);
                        this.layoutControl.Controls.Remove(filterView);
                        layoutControl.Dispose();
                        filtersCount--;
                        index--;
                    }
                }

                // The recursive call handles whatever remains. Example: rows [A,B] and filters
                // [C]: both rows are removed, then the call sees 0 rows for 1 filter and appends a
                // row for C.
                UpdateUsedFilters(filters);
                return;
            }

            // With equal counts, only rows holding a different instance get reassigned, so
            // unchanged rows keep their existing view model.
            for (int index = 0; index < filtersCount; index++)
            {
                var newViewModel = filters[index];
                var filterView = (FilterView)((LayoutControlItem)filtersGroup.Items[index]).Control;
                if (!ReferenceEquals(filterView.ViewModel, newViewModel))
                {
                    filterView.ViewModel = newViewModel;
                }
            }
        }
    }
}
