using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The app's panel: a <see cref="PanelControl"/> whose border, padding and colours the designers set.
/// </summary>
public class ObbenixPanelControl : PanelControl
{
}
