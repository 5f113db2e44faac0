/*
 * Renders one filter row as a field lookup, an operation lookup, a value-editor area and a remove
 * button, all bound to a FilterViewModel. The constructor only sets placeholder texts and
 * registers OnActivated, so every binding is made on activation and released with that
 * activation's disposables. Activation first builds the panel that hosts the value editor, then
 * binds the lookups and captions, then watches FilterValue to swap in an editor built from the
 * value model's runtime type.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews
{
    using System.Reactive.Linq;

    using Obbenix.Fa.Client.Framework.Presentation.DataViews;
    using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
    using Obbenix.Fa.Client.Framework.Services;

    public partial class FilterView : XtraUserControl, IViewFor<FilterViewModel>
    {
        /// <summary>
        /// Hosts the current value editor; a fresh panel is created on each activation.
        /// </summary>
        private Panel _panel;

        public FilterView()
        {
            InitializeComponent();

            // Skips runtime setup in design mode.
            if (this.IsInDesignMode())
            {
                return;
            }

            this.lookUpEditOperations.Properties.NullText = "Select operation";
            this.lookUpEditFields.Properties.NullText = "Select filter field";

            this.WhenActivated(OnActivated);            
        }

        /// <summary>
        /// Picks the editor by the value model's concrete type, not its declared base type.
        /// </summary>
        private Control GetFilterControl(BaseFilterValueViewModel vm)
        {            
            var vt = vm.GetType();

            return ClientModule.CreateViewControl(vt);
        }

        

        /// <summary>
        /// Must run before the FilterValue subscription in OnActivated, because that handler only
        /// adds an editor when _panel exists.
        /// </summary>
        void AddFilterControl(CompositeDisposable disposables)
        {
            _panel = new Panel
            {
                Padding = new System.Windows.Forms.Padding(0, 0, 0, 0),
                Dock = DockStyle.Fill,
                AutoScroll = false
            };

            this.layoutControl.BeginUpdate();            

            this.filterValuesItem.Control = _panel;
            this.filterValuesItem.Text = "Value(s)";

            this.Bind(ViewModel, x => x.IsFirstFilter, x => x.filterValuesItem.TextVisible).DisposeWith(disposables);            

            this.layoutControl.BestFit();
            this.layoutControl.EndUpdate();
        }
        
        /// <summary>
        /// Hidden so the designer does not serialize the view model into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterViewModel? ViewModel { get; set; }

        object? IViewFor.ViewModel
        {
            get => ViewModel;
            // Any object that is not a FilterViewModel sets ViewModel to null.
            set => ViewModel = value as FilterViewModel;
        }


        void OnActivated(CompositeDisposable disposables)
        {
            if (this.ViewModel is null)
            {
                throw new Exception("ViewModel not assigned");
            }

            this.AddFilterControl(disposables);

            this.simpleButtonRemove.BindCommand(this.ViewModel.Remove).DisposeWith(disposables);

            this.lookUpEditOperations.Properties.DisplayMember = "Name";
            this.Bind(ViewModel, x => x.Operation, x => x.lookUpEditOperations.EditValue).DisposeWith(disposables);

            // Fills the field list before binding the selected field name.
            this.Bind(ViewModel, x => x.AvailableFilters, x => x.lookUpEditFields.Properties.DataSource).DisposeWith(disposables);
            this.Bind(ViewModel, x => x.FieldName, x => x.lookUpEditFields.EditValue).DisposeWith(disposables);

            // Captions show only when IsFirstFilter is true, so only that row carries column
            // headings.
            this.Bind(ViewModel, x => x.IsFirstFilter, x => x.fieldsItem.TextVisible).DisposeWith(disposables);
            this.Bind(ViewModel, x => x.IsFirstFilter, x => x.operatortem.TextVisible).DisposeWith(disposables);
            this.Bind(ViewModel, x => x.IsFirstFilter, x => x.removeItem.TextVisible).DisposeWith(disposables);

            // When CanChangeOperation is false, the operation column is removed from the layout,
            // not just disabled.
            this.OneWayBind(ViewModel, x => x.CanChangeOperation, x => x.operatortem.Visibility, value => value ? LayoutVisibility.Always : LayoutVisibility.Never).DisposeWith(disposables);


            // On each FilterValue change, the old editor is disposed and cleared before a new one
            // is built. A non-null value also reloads the operation list from its supported
            // operations; null empties that list.
            this.ViewModel.WhenAnyValue(x => x.FilterValue)
                .Subscribe(filterValue =>
                {
                    this.layoutControl.BeginUpdate();

                    // remove control
                    if ((_panel?.Controls.Count ?? 0) > 0)
                    {
                        _panel.Controls[0].Dispose();
                        _panel.Controls.Clear();
                    }

                    if (filterValue is not null)
                    {
                        if (_panel is not null)
                        {
                            lookUpEditOperations.Properties.DataSource = filterValue.GetSupportedOperations();

                            var filterControl = GetFilterControl(filterValue);

                            ((IViewFor)filterControl).ViewModel = filterValue;

                            filterControl.Dock = DockStyle.Fill;
                            _panel.Controls.Add(filterControl);
                        }                        
                    }
                    else
                    {
                        lookUpEditOperations.Properties.DataSource = null;
                    }

                    this.layoutControl.BestFit();
                    this.layoutControl.EndUpdate();
                })
                .DisposeWith(disposables);
        }
    }
}
