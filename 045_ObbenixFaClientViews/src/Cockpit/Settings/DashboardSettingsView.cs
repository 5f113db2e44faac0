/*
 * Settings panel that two-way binds a DashboardSettingsViewModel's Title and Description to two
 * text boxes and wires the close button to its CloseCommand, all set up each time the view is
 * activated.
 */
using DevExpress.XtraEditors;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit;

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;
public partial class DashboardSettingsView : XtraUserControl, IViewFor<DashboardSettingsViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DashboardSettingsViewModel ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as DashboardSettingsViewModel;
    }

    public DashboardSettingsView()
    {
        this.InitializeComponent();
        // Keeps the control from shrinking below its laid-out width while leaving its height
        // unconstrained.
        this.MinimumSize = new Size(this.Width, 0);
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(this.OnWhenActivated);
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // The bindings below need a view model, so activating without one throws rather than
        // binding to null.
        ArgumentNullException.ThrowIfNull(ViewModel);

        // Each binding goes into disposables so it is torn down when the view deactivates.
        this.Bind(this.ViewModel, x => x.Title, x => x.tb_Title.Text)
            .DisposeWith(disposables);
        this.Bind(this.ViewModel, x => x.Description, x => x.tb_Description.Text)
            .DisposeWith(disposables);

        this.closeButton.BindCommand(this.ViewModel.CloseCommand).DisposeWith(disposables);
    }
}
