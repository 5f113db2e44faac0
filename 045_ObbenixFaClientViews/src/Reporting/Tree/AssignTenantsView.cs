/*
 * Lets the user tick tenants in a grid and shows the assigned ones in a side list, driven by a
 * BaseAssignTenantsViewModel through ReactiveUI. On activation the control requires a view model,
 * hooks two grid events, binds the subtitle, tenant list and assigned list, and wires the OK and
 * close buttons to the view model's assign and cancel commands. Each handler, binding and
 * subscription is tied to the activation's disposables and released on deactivation.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Framework.Dto;
using Obbenix.Fa.Client.Framework.Presentation.Common.AssignTenants;
using Obbenix.Fa.Client.Views.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ReactiveUI;
using SystemColors = System.Drawing.SystemColors;

namespace Obbenix.Fa.Client.Views.Reporting.Tree;

public partial class AssignTenantsView : XtraUserControl, IViewFor<BaseAssignTenantsViewModel>
{
    [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual BaseAssignTenantsViewModel ViewModel {
            // Reads the untyped IViewFor storage, so a view model of another type reads back as
            // null.
            get => ((IViewFor)this).ViewModel as BaseAssignTenantsViewModel;
            set => ((IViewFor)this).ViewModel = value;
        }

        object IViewFor.ViewModel { get; set; }
    
    public AssignTenantsView()
    {
        InitializeComponent();
        
        // Exit Constructor in Visual Studio to prevent problems with the Form Designer
        if (this.IsInDesignMode())
            return;
        
        // Runs on each activation, and the disposables are released when the control deactivates.
        this.WhenActivated((disposables) => {
#pragma warning disable IDE0270 // Null-Prüfung vereinfachen
            // Activation fails with an exception instead of leaving the controls unbound.
            if (ViewModel == null) throw new ArgumentNullException(nameof(ViewModel));
#pragma warning restore IDE0270 // Null-Prüfung vereinfachen
            
            gridView.ShowingEditor += GridView_ShowingEditor;
            gridView.RowStyle += GridView_RowStyle;

            // Unhooking on deactivation keeps a later reactivation from attaching both handlers
            // twice.
            Disposable.Create(() =>
            {
                gridView.ShowingEditor -= GridView_ShowingEditor;
                gridView.RowStyle -= GridView_RowStyle;
            })
            .DisposeWith(disposables);
            
            searchTenantsConrol.Focus();

            this.Bind(ViewModel, x => x.SubTitle, x => x.lblSubTitle.Text).DisposeWith(disposables);
            this.Bind(ViewModel, x => x.Tenants, x => x.gridTenants.DataSource).DisposeWith(disposables);
            this.Bind(ViewModel, x => x.AssignedTenants, x => x.lbSelectedTenants.DataSource).DisposeWith(disposables);
            
            // Throttle passes a Tenants value only after 100 ms without a newer one, so a burst of
            // changes sets the grid once with the last value; ObserveOn moves that assignment back
            // to the UI thread.
            ViewModel
                .WhenAnyValue(x => x.Tenants)
                .Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x => gridTenants.DataSource = x)
                .DisposeWith(disposables);
            ViewModel
                .WhenAnyValue(x => x.AssignedTenants)
                .Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x => lbSelectedTenants.DataSource = x)
                .DisposeWith(disposables);

            // Clicking runs the command, and the command's CanExecute drives whether the button is
            // enabled.
            btnOK.BindCommand(ViewModel.AssignCommand).DisposeWith(disposables);
            btn_Close.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
        });
    }

    /// <summary>
    /// Blocks the cell editor when the focused row is the current tenant and the focused column is
    /// _colAssigned.
    /// </summary>
    private void GridView_ShowingEditor(object? sender, CancelEventArgs e)
    {
        if (gridView.FocusedColumn == _colAssigned)
        {
            if (gridView.GetFocusedRow() is TenantAssignmentViewModel tenant)
                if (tenant.IsCurrentTenant)
                    e.Cancel = true;
        }
    }

    private void GridView_RowStyle(object? sender, RowStyleEventArgs e)
    {
        // Negative handles are not data rows, such as group rows, so they keep the default style.
        if (e.RowHandle < 0)
            return;

        if (gridView.GetRow(e.RowHandle) is TenantAssignmentViewModel customer)
            if (customer.IsCurrentTenant)
            {
                // Gray text marks the current tenant's row.
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
    }
}
