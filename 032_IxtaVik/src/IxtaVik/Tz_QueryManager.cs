/*
 * Sets out how client code sends a query and gets the result back, whether by callback, by return
 * value, as an error only or as a Task. It also defines a wider manager that adds SQL connection
 * details and creates, starts, stops, edits and removes named instances. Both interfaces are
 * hidden from COM and the base one is IDisposable, so whoever owns a manager must dispose it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace IxtaVik
{
    public delegate void NullEventHandler();
    public delegate void QueryEventHandler(TzQuery query);
    public delegate void ListQueriesEventHandler(List<TzQuery> queries);

    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IQueryManager : IDisposable
    {
        event QueryEventHandler QueryProcessed;

        event QueryEventHandler SystemQueryProcessed;

        /// <summary>
        /// The context is an ISynchronizeInvoke, the interface through which a call can be
        /// marshalled onto the thread that owns it, such as a form's thread; options defaults to
        /// null.
        /// </summary>
        void QueryWithCallback(ISynchronizeInvoke context, TzQuery sendQuery, Action<TzQuery> callback, TzQueryExecuteOptions options = null);
        TzQuery ProcessQuery(TzQuery sendQuery, bool withEvents = true, NullEventHandler handler = null);
        TzCommandError Query(TzQuery sendQuery);
        Task<TzQuery> TaskQuery(TzQuery sendQuery, TzQueryExecuteOptions options = null);
 
        bool Abort(TzCommand cmd, Guid cmdGuid);
        bool LoginWindow();
        void Logout();
        Dictionary<string, object> InfoProperties { get; }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IObbenixInstanceQueryManager : IDBQueryManager, IQueryManager
    {
        string Instance { get; }

        string SqlInstance { get; set; }
        string DataBase { get; set; }
        string SqlLogin { get; set; }
        string SqlPassword { get; set; }
        bool SqlSSPI { get; set; }

        List<ObbenixInstance> GetInstances();
        string CheckInstanceName(string instanceName, out string msg);
        void NewInstance(ObbenixInstance instance, out string msg);

        Task<CommandErrorMessage> RemoveInstanceAsync(string instanceName, bool removeDB, bool removeFiles);

        bool StartInstance(string name, out string msg);

        bool StopInstance(string name, out string msg);

        /// <summary>
        /// instanceName is passed by ref, so the call can hand back a name other than the one
        /// given, while msg carries the outcome text.
        /// </summary>
        bool EditInstance(string name, ref string instanceName, bool autoStart, bool portable, string setupPath, out string msg);
    }

    public enum LoginViewModeEnum
    {
        Users,
        Certificates,
        // The names the login window uses.
        Standard = Users,
        Certificate = Certificates
    }

    public enum QueryFlagEnum
    {
        INDEX0_USE_MEMORY = 0,
        INDEX1_USE_XML = 1,
        INDEX2_USE_COMPRESSION = 2,
        INDEX3_TO_CHILD = 3,
        INDEX4_NET_CORE= 4,

        INDEX5 = 5,
        INDEX6 = 6,
        INDEX7 = 7,
    }

}
