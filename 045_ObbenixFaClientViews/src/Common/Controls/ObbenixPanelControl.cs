using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The app's panel: a <see cref="PanelControl"/> whose border, padding and colours the designers set.
/// </summary>
public class ObbenixPanelControl : PanelControl
{
    /// <summary>The distance a click on a scroll bar arrow scrolls the panel's content.</summary>
    public int ScrollBarSmallChange
    {
        get => VerticalScroll.SmallChange;
        set => VerticalScroll.SmallChange = HorizontalScroll.SmallChange = value;
    }
}
