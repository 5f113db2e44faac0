using System.Data;
using System.Collections;

namespace IxtaVik
{
    /// <summary>
    /// Delegate types shared by query and command events.
    /// </summary>
    public delegate TzCommandError CmdEventHandler();
    public delegate void ExitEventHandler(ExitEventArgs args);
    public delegate void DataSetEventHandler(DataSet ds);
    public delegate void DataTableDelegate(DataTable dt);
    public delegate void IListDelegate(IList list);
    public delegate bool BoolEventHandler();
    public delegate void Bool2EventHandler(bool value);
    public delegate DataTable DataTableEventHandler();
    public delegate bool AccessEventHandler(TzAccessArea area, TzAccessMethod method);

    /// <summary>
    /// Lifecycle stage of a command.
    /// </summary>
    public enum CmdState
    {
        Processing,
        Init,
        Done
    }

    /// <summary>
    /// Returns the number of bytes handled from buffer starting at offset.
    /// </summary>
    public delegate int BufferHandler(byte[] buffer, int offset, int size);


    /// <summary>
    /// Task category filter; All covers every other kind.
    /// </summary>
    public enum AutomationTaskType
    {
        All,
        Maintenance,
        Client,
        Report,
        // The server's names: the system's scheduled (maintenance) tasks, which only the system
        // login may manage, and the clients' scheduled tasks.
        SysScheduledTask = Maintenance,
        ClientScheduledTask = Client,
        // The admin screens' names: every planned task, the server's (maintenance) tasks and the
        // tasks of the user center (the clients' tasks).
        Planned = All,
        Server = Maintenance,
        UserCenter = Client,
    }
}
