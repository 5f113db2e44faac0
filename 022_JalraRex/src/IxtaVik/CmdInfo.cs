using System;
using System.Data;
using System.Threading;

namespace IxtaVik;

/// <summary>
/// The life of an entry in the server's command list: a connection opened or closed, or a command
/// (New, also named Started) that runs until its end time is set.
/// </summary>
public enum CmdState
{
    New,
    Started = New,
    Opened,
    Closed,
}

/// <summary>
/// One entry of the server's command list: who ran which command, when, and with what result.
/// The server keeps the entries in start order (index) and sends them to the system clients as
/// rows of a table.
/// </summary>
public class CmdInfo
{
    private static long lastIndex;

    public CmdState state;
    public Guid clientID;
    public Guid cmdID;
    public TzCommand cmd;
    public string cmdText;
    public DateTime startTime;
    public DateTime endTime;
    public string login;
    public string info;
    public TzCommandError cmdResult;
    public Exception exception;
    public long index;
    /// <summary>
    /// False only once an access check of the command has refused it; a command that no check
    /// looked at is not refused for rights.
    /// </summary>
    public bool accessed = true;
    /// <summary>What an access check of the running command looked at (sent as ErrorRights when it failed).</summary>
    public TzAccessInfo accessInfo = new TzAccessInfo();

    public static long CreateIndex() => Interlocked.Increment(ref lastIndex);

    /// <summary>Adds this entry as a row to the table, which is created when null.</summary>
    public DataTable ToDataTable(DataTable table)
    {
        if (table == null)
        {
            table = new DataTable("CmdInfo");
            table.Columns.Add("index", typeof(long));
            table.Columns.Add("state", typeof(string));
            table.Columns.Add("clientID", typeof(Guid));
            table.Columns.Add("cmdID", typeof(Guid));
            table.Columns.Add("cmd", typeof(string));
            table.Columns.Add("cmdText", typeof(string));
            table.Columns.Add("startTime", typeof(DateTime));
            table.Columns.Add("endTime", typeof(DateTime));
            table.Columns.Add("login", typeof(string));
            table.Columns.Add("info", typeof(string));
            table.Columns.Add("cmdResult", typeof(string));
            table.Columns.Add("exception", typeof(string));
        }

        table.Rows.Add(index, state.ToString(), clientID, cmdID, cmd.ToString(), cmdText, startTime, endTime,
            login, info, cmdResult.ToString(), exception?.Message);
        return table;
    }
}
