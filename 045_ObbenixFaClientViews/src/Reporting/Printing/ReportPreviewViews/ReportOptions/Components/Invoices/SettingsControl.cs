/*
 * A section with an account editor and an ordering editor, whose layout SelectionStyle switches.
 * One AssignSettings overload binds accounts and typed invoice orderings, using the "invoiceOrder"
 * option keyed by Id. The other overload binds only ordering, from untyped values, to "orderBy"
 * keyed by "Value".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

public partial class SettingsControl: SectionControl
{
    #region Properties
        
    private SettingsSelectionStyle _settingsSelectionStyle;

    /// <summary>
    /// The setter touches accountEdit and orderingEdit, so it must run only after
    /// InitializeComponent has created them.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
     EditorBrowsable(EditorBrowsableState.Always),
     Browsable(true)]
    public SettingsSelectionStyle SelectionStyle 
    {
        get => _settingsSelectionStyle;
        set
        {
            _settingsSelectionStyle = value;
            switch (_settingsSelectionStyle)
            {
                // WithOrdering hides the account editor. WithOrderingAndAccounts shows it with 12
                // px of bottom padding as a gap above the ordering editor. Any other value is
                // stored but changes no layout.
                case SettingsSelectionStyle.WithOrdering:
                    accountEdit.Visible = false;
                    accountEdit.Padding = System.Windows.Forms.Padding.Empty;
                    orderingEdit.Padding = System.Windows.Forms.Padding.Empty;
                    break;
                case SettingsSelectionStyle.WithOrderingAndAccounts:
                    accountEdit.Visible = true;
                    accountEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
                    orderingEdit.Padding = System.Windows.Forms.Padding.Empty;
                    break;
            }
        }
    }
    #endregion

    /// <summary>
    /// WithOrdering is 0, so before the setter first runs, the property reports WithOrdering while
    /// visibility stays as the designer left it.
    /// </summary>
    [Serializable]
    public enum SettingsSelectionStyle
    {
        WithOrdering,
        WithOrderingAndAccounts,
    }

    public SettingsControl()
    {
        InitializeComponent();
    }

    public void AssignSettings(BaseReportOptionsViewModel vm, IEnumerable<InvoiceReportOrder> orderingValues, IReadOnlyList<Account> accounts, Func<string> reportingLocalization, CompositeDisposable disposables)
    {
        this.ApplyResources(vm);
            
        // Only this overload binds accounts; the other leaves accountEdit unassigned.
        accountEdit.AssignAccount(accounts, vm, reportingLocalization, disposables); 
        orderingEdit.AssignValues(orderingValues, vm, "invoiceOrder", nameof(InvoiceReportOrder.Id), disposables); 
    }
        
    public void AssignSettings(BaseReportOptionsViewModel vm, object orderingValues, CompositeDisposable disposables)
    {
        this.ApplyResources(vm);
            
        orderingEdit.AssignValues(orderingValues, vm, "orderBy", "Value", disposables); 
    }
}
