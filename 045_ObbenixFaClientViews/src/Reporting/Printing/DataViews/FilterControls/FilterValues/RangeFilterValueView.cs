/*
 * Base view for a filter value that is either a single value or a From/To range. On activation it
 * asks the subclass for three editors, places them in the layout items, shows the single-value
 * group or the range group as the view model dictates, and binds each editor to SingleValue,
 * FromValue or ToValue. Subclasses supply the editor through CreateValueControl and the bound
 * property name through GetValuePropertyName.
 */
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using ReactiveUI;
using System.ComponentModel;
using C = Obbenix.Fa.Client.Framework.Reporting.Common;
using R = Obbenix.Fa.Client.Views.Properties.Resources;
namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues;

public partial class RangeFilterValueView : XtraUserControl, IViewFor
{
    public RangeFilterValueView()
    {
        InitializeComponent();
        // Returns before the activation hook, so the designer builds only the static layout and
        // never needs a view model.
        if (this.IsInDesignMode()) return;

        this.WhenActivated(disposables =>
        {
            // Subclass factories such as the account lookup read ViewModel, so this check has to
            // come before CreateValueControl is called.
            if (ViewModel is null)
                throw new Exception("ViewModel not assigned");

            layoutControl1.BeginInit();
            // Each call makes a separate editor; a null from the default factory is passed over by
            // the null-conditional calls below.
            var singleValueControl = CreateValueControl();
            var fromContro = CreateValueControl();
            var toControl = CreateValueControl();
            layoutControl1.Controls.Add(singleValueControl);
            layoutControl1.Controls.Add(fromContro);
            layoutControl1.Controls.Add(toControl);
            singleValueItem.Control = singleValueControl;
            fromtem.Control = fromContro;
            toItem.Control = toControl;
            layoutControl1.EndInit();
            singleValueControl?.DisposeWith(disposables);
            fromContro?.DisposeWith(disposables);
            toControl?.DisposeWith(disposables);

            this.OneWayBind(
                   ViewModel as RangeFilterValueViewModel,
                  x => x.SingleValueVisible,
                   x => x.singleValueGoup.Visibility,
                   value => value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never)
                .DisposeWith(disposables);

            // Inverse of the mapping above, so only one group shows: SingleValueVisible true shows
            // the single value, false shows From and To.
            this.OneWayBind(
               ViewModel as RangeFilterValueViewModel,
              x => x.SingleValueVisible,
               x => x.rangeValueGroup.Visibility,
               value => value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                .DisposeWith(disposables);

            this.OneWayBind(
                ViewModel as RangeFilterValueViewModel,
                x => x.FromValueVisible,
                x => x.fromtem.Visibility,
                value => value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never)
                .DisposeWith(disposables);

            this.OneWayBind(
                ViewModel as RangeFilterValueViewModel,
                x => x.ToValueVisible,
                x => x.toItem.Visibility,
                value => value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never)
                .DisposeWith(disposables);



            // WinForms data binding finds the view model property by its name string, so the
            // nameof references keep these bindings in step with renames.
            singleValueControl?.DataBindings.Add(GetValuePropertyName(), ViewModel, nameof(RangeFilterValueViewModel.SingleValue));
            fromContro?.DataBindings.Add(GetValuePropertyName(), ViewModel, nameof(RangeFilterValueViewModel.FromValue));
            toControl?.DataBindings.Add(GetValuePropertyName(), ViewModel, nameof(RangeFilterValueViewModel.ToValue));
        });
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object? ViewModel { get; set; }

    /// <summary>
    /// The default returns null, so the base view alone hosts no editors.
    /// </summary>
    protected virtual Control? CreateValueControl() => null;


    protected virtual string GetValuePropertyName() => "EditValue";
}
