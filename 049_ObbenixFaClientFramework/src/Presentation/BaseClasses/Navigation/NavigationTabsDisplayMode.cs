namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

/// <summary>
/// Defines the navigation tabs display mode.
/// </summary>
public enum NavigationTabsDisplayMode
{
    /// <summary>
    /// Text is 0 and is the default.
    /// </summary>
    Text,

    Icons,
}
