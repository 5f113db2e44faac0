/*
 * A user control that lets the user pick a filter data view from a lookup list and run it with a
 * button, wired to FilterSelectionViewModel through ReactiveUI. All wiring happens on activation:
 * the lookup's selection is two-way bound to CurrentDataViewInfo, its list is fed from DataViews,
 * and the button runs ShowDataView.
 */
using System;
using DevExpress.XtraEditors;
using ReactiveUI;
using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.DataViews;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Filter;

public partial class FilterSelectionView : XtraUserControl, IViewFor<FilterSelectionViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FilterSelectionViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => this.ViewModel;
        // The cast uses `as`, so assigning an object of another type sets ViewModel to null
        // instead of throwing.
        set => this.ViewModel = value as FilterSelectionViewModel;
    }

    public FilterSelectionView()
    {
        this.InitializeComponent();
        
        // We don't want to do it in the constructor because when used in MVU
        // the ViewModel can be assigned after the view has been constructed
        if(this.IsInDesignMode())
            return;

        this.WhenActivated((Action<IDisposable> disposables) =>
        {
            // The check runs at each activation, so a view model present by then gets wired, and
            // without one nothing is bound.
            if (this.ViewModel is null)
                return;
            
            // Two-way binding: picking an item sets CurrentDataViewInfo, and changing that
            // property updates the editor.
            disposables(this.Bind(this.ViewModel, x => x.CurrentDataViewInfo, x => x.lookUpEditFilter.EditValue));

            disposables(this.ViewModel
                .WhenAnyValue(x => x.DataViews)
                .Subscribe(x =>
                {
                    this.lookUpEditFilter.Properties.DataSource = x;
                    // nameof yields "Name", the same field as the designer's single lookup column,
                    // and it is set again with each new DataViews list.
                    this.lookUpEditFilter.Properties.DisplayMember = nameof(FilterSelectionViewModel.CurrentDataViewInfo.Name);
                }));

            disposables(this.filterSimpleButton.BindCommand(this.ViewModel.ShowDataView));
        });
        
        // Attached after the design-mode return, so only at run time; the button's maximum size
        // follows the lookup's size.
        this.lookUpEditFilter.SizeChanged += (_, _) => this.filterSimpleButton.MaximumSize = this.lookUpEditFilter.Size;
    }
}
