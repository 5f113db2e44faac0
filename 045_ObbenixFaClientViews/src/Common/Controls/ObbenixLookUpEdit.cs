/*
 * A lookup editor that ignores the mouse wheel and has no popup footer or resize grip. In standard
 * text mode it selects all text on focus, and its popup hides the column header when only one
 * column exists.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public class ObbenixLookUpEdit : LookUpEdit
{
    public ObbenixLookUpEdit()
    {
        Properties.AllowMouseWheel = false;
        Properties.ShowFooter = false;
        Properties.PopupSizeable = false;
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        if (Properties.TextEditStyle != DevExpress.XtraEditors.Controls.TextEditStyles.Standard) return;

        void SelectAllText()
        {
            if (SelectionLength != Text.Length) SelectAll();
        }

        // Selection is posted with `BeginInvoke` so it runs after the current focus handling.
        // `SelectAll` is skipped if the whole text is already selected.
        BeginInvoke(new Action(SelectAllText));
    }

    protected override PopupBaseForm CreatePopupForm()
    {
        // This code only ever turns the header off. With more than one column, `ShowHeader` is
        // left as configured.
        if (Properties.Columns.Count == 1) Properties.ShowHeader = false;
        return new ObbenixPopupLookUpEditForm(this);
    }
}
