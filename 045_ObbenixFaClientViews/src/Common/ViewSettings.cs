namespace Obbenix.Fa.Client.Views.Common;

/// <summary>
/// Settings that control view behaviour
/// </summary>
public static class ViewSettings
{
    /// <summary>
    /// Whether to close the settings editor when clicking outside of it.
    /// </summary>
    public static bool CloseOnOuterClick { get; set; } = true;

    /// <summary>
    /// Whether to set the settings editor width automatically based on column widths.
    /// </summary>
    public static bool AutoSettingsWidth { get; set; } = true;

    /// <summary>
    /// Whether to overlay TableView with a drag zone for configuring columns.
    /// </summary>
    public static bool OverlayWithDropZone { get; set; } = false;
}
