using DevExpress.XtraEditors.Popup;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The drop-down form of <see cref="ObbenixLookUpEdit"/> (it creates one in CreatePopupForm).
/// </summary>
public class ObbenixPopupLookUpEditForm : PopupLookUpEditForm
{
    public ObbenixPopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit)
    {
    }
}
