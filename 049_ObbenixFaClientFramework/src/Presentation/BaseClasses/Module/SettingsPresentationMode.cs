namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;

/// <summary>
/// Defines the presentation mode of the settings.
/// </summary>
public enum SettingsPresentationMode
{
    /// <summary>
    /// Settings in a flyout window.
    /// </summary>
    Flyout,

    /// <summary>
    /// Settings presented as a dialog.
    /// </summary>
    Modal,
}
