/*
 * Shows tenants in a grid whose check boxes mark the assigned ones, filtered by the search box,
 * lists the assigned tenants beside it, and offers a check box for all future tenants. Two-way
 * bindings to the view model and the OK and close commands are set up only when the view is
 * activated, after the designer has built the controls, and are released when activation ends.
 */
#region Using Directives

using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.AssignTenants;
using Obbenix.Fa.Client.Views.Common.Constants;
using Obbenix.Fa.Client.Views.Common.Style;

#endregion

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

/// <summary>
/// Assign tenants to cockpit view.
/// </summary>
public partial class AssignTenantsToCockpitView : XtraUserControl, IViewFor<AssignTenantsToCockpitViewModel>
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AssignTenantsToCockpitView"/> class.
    /// </summary>
    public AssignTenantsToCockpitView()
    {
        // Must run first, because the bindings below use the controls it creates.
        InitializeComponent();

        // The designer supplies no view model, so the bindings are skipped there.
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(disposables => 
        {
            // A view model must be assigned before activation, otherwise activation throws.
            if(ViewModel is null)
                throw new ArgumentNullException(nameof(ViewModel));

            searchTenantsConrol.Focus();

            this.Bind(ViewModel, x => x.SubTitle, x => x.lbl_SettingSubTitle.Text).DisposeWith(disposables);

            // Each row's check box reads and writes the row's "Assigned" field, which is set as
            // the grid's CheckBoxSelectorField.
            this.Bind(ViewModel, x => x.CockpitTenants, x => x.gridTenants.DataSource).DisposeWith(disposables);

            this.Bind(ViewModel, x => x.AssignedTenants, x => x.lbSelectedTenants.DataSource).DisposeWith(disposables);

            this.Bind(ViewModel, x => x.AssignedForAllTenants, x => x.ce_ForAllTenants.Checked).DisposeWith(disposables);

            btn_Ok.BindCommand(ViewModel.OkCommand).DisposeWith(disposables);

            btn_Close.BindCommand(ViewModel.CloseCommand).DisposeWith(disposables);
        });
    }
    #endregion    

    /// <summary>
    /// The View's ViewModel.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AssignTenantsToCockpitViewModel ViewModel
    {
        get;
        set;
    }

    /// <summary>
    /// View Model.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    object IViewFor.ViewModel
    {
        get { return ViewModel; }
        // An object of any other type sets ViewModel to null through "as", so the next activation
        // throws.
        set { ViewModel = value as AssignTenantsToCockpitViewModel; }
    }


}
