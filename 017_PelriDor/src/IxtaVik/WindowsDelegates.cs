using System;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>
    /// The window-side event types: a form that is set up or torn down (TzFormException's hooks),
    /// an exception with the form that shows it, and a query raised by a query manager.
    /// </summary>
    public delegate void FormEventHandler(Form form);
    public delegate void ExceptionEventHandler(Exception ex, TzFormException form);
    public delegate void ManagerQueryEventHandler(IQueryManager manager, TzQuery query);
}
