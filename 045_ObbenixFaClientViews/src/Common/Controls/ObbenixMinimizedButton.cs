namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The button that stands in for the navigation while it is minimized; a click restores it.
/// </summary>
public class ObbenixMinimizedButton : SimpleButton
{
    public bool AllowFocus
    {
        get => GetStyle(ControlStyles.Selectable);
        set => SetStyle(ControlStyles.Selectable, value);
    }
}
