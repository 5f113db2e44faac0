namespace DevExpress.XtraEditors;

/// <summary>
/// The app's date editor: a <see cref="DateEdit"/> that the designers configure (mask, fonts, calendar buttons).
/// </summary>
public class ObbenixDateEdit : DateEdit
{
}
