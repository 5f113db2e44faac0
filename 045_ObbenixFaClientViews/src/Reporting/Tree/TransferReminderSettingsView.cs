/*
 * Reuses the tenant assignment view as an admin form and only narrows its view model to
 * TransferReminderSettingsViewModel. The constructor adds nothing of its own, because
 * InitializeComponent is empty.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;
using ReactiveUI;
using System.ComponentModel;

namespace Obbenix.Fa.Client.Views.Reporting.Tree;

/// <summary>
/// Admin‑Formular: Übernahmetag + Erinnerungs‑Intervall.
/// </summary>
public class TransferReminderSettingsView : AssignTenantsView, IViewFor<TransferReminderSettingsViewModel>
{
    #region Properties

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new TransferReminderSettingsViewModel ViewModel
    {
        // Returns null whenever the base view model is not a TransferReminderSettingsViewModel.
        get => base.ViewModel as TransferReminderSettingsViewModel;
        set => base.ViewModel = value;
    }

    #endregion

    public TransferReminderSettingsView() : base()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
    }
}
