using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The application's button: a <see cref="SimpleButton"/> whose settings the views' designers set.
/// </summary>
public class ObbenixSimpleButton : SimpleButton
{
}
