using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;

/// <summary>
/// Base model for all view models which will be represents on report tiles
/// </summary>
public abstract class ReportingTileItemBaseViewModel<T> : ReportingTileItemBaseViewModel
{
    /// <summary>
    /// Permission for open item
    /// </summary>
    protected abstract string OpenPermission { get; }

    /// <summary>
    /// Permission for clone item
    /// </summary>
    protected abstract string ClonePermission { get; }

    /// <summary>
    /// Permission for view properties of item
    /// </summary>
    protected abstract string PropertiesPermission { get; }

    /// <summary>
    /// Permission for delete item
    /// </summary>
    protected abstract string DeletePermission { get; }

    /// <summary>
    /// Permission for export item
    /// </summary>
    protected abstract string ExportPermission { get; }

    /// <summary>
    /// The permission properties are read in this constructor through the subscription, so
    /// overrides must return values without relying on derived-class state.
    /// </summary>
    public ReportingTileItemBaseViewModel(T viewModel, CategoryItem category, string name, string text, string description, bool isDefault)
        : base(category, name, text, description, isDefault)
    {
        ViewModel = viewModel;
        // The access flags are recomputed whenever Context.Permissions changes, and the first
        // evaluation happens at construction. This subscription belongs to the tile's Disposables.
        this.WhenAnyValue(x => x.Context.Permissions)
            .Subscribe(OnPermissionsHandled)
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// Each flag is worked out independently, so a tile may, for example, allow opening but not
    /// deleting. Overrides that skip the base call leave the flags false.
    /// </summary>
    protected virtual void OnPermissionsHandled(PermissionKey[] permissions)
    {
        OpenAccessed = HasPermissionFor(permissions, OpenPermission);

        CloneAccessed = HasPermissionFor(permissions, ClonePermission);

        PropertiesAccessed = HasPermissionFor(permissions, PropertiesPermission);

        DeleteAccessed = HasPermissionFor(permissions, DeletePermission);

        ExportAccessed = HasPermissionFor(permissions, ExportPermission);
    }

    public T ViewModel { get; }

    [Reactive]
    public bool OpenAccessed { get; protected set; }

    [Reactive]
    public bool CloneAccessed { get; protected set; }

    [Reactive]
    public bool PropertiesAccessed { get; protected set; }

    [Reactive]
    public bool DeleteAccessed { get; protected set; }

    [Reactive]
    public bool ExportAccessed { get; protected set; }
}
