// Stand-in for DevExpress.XtraScheduler's date navigator (a month calendar): only what the desktop parts call.
namespace DevExpress.XtraScheduler
{
    /// <summary>A calendar of months to pick dates from.</summary>
    public class DateNavigator : XtraEditors.Controls.CalendarControl
    {
    }
}
