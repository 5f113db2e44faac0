/*
 * Static command handlers that check an incoming DataSet, check the caller's rights, and pass
 * automation requests on to the server's AutomationManager. They list, run, abort, delete and save
 * tasks, end a subscription, and return client, fiscal-year, database, log and action results.
 * Most handlers first validate single-row input tables such as "Settings" or "Tasks" with
 * SQLTransaction.CheckOnInputValues and only then read row 0. Results go into ds_out, either
 * directly or through AddOutTable. System-scheduled tasks need a system login, and other task
 * types need the matching AUTOMATION_TASKS access method. bllGetTasks subscribes the caller, and
 * bllEnd unsubscribes it.
 */
using RenvaVex;
using IxtaVik;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System;
using Microsoft.Extensions.DependencyInjection;
using System.Xml.Serialization;


namespace JalraRex;

public static class OnAutomation
{

    /// <summary>
    /// Resolved again on every access; if TzServer.Instance is null this yields null despite the
    /// null-forgiving operator, and the handlers' member calls on it then throw.
    /// </summary>
    internal static AutomationManager Manager => TzServer.Instance?.AutomationManager!;


    internal static TzCommandError bllGetTasks(TzNetClient TZ_CI)
    {
        // Validates the "Settings" table with its taskType (int) and id (Guid) columns before row
        // 0 is cast below.
        var retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, "taskType", typeof(int), "id", typeof(Guid));
        if (retError != TzCommandError.tzNoError) return retError;
        var taskType = (AutomationTaskType)(int)TZ_CI.ds_in.Tables["Settings"]!.Rows[0]["taskType"];
        var id = (Guid)TZ_CI.ds_in.Tables["Settings"]!.Rows[0]["id"];

        // The ClientScheduledTask branch and the fallback run the same read check, so every type
        // other than SysScheduledTask needs amRead.
        if (taskType == AutomationTaskType.SysScheduledTask)
        {
            if (!TZ_CI.IsSysLogin)
                return TzCommandError.tzNotAuthorized;
        }
        else if (taskType == AutomationTaskType.ClientScheduledTask)
        {
            if (!TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amRead))
                return TzCommandError.tzNotAuthorized;
        }
        else if (!TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amRead))
            return TzCommandError.tzNotAuthorized;

        // Registers the caller for this id and task type; GetTasks then writes the XML the manager
        // produces for that subscriber into ds_out.
        var s = Manager.Subscribe(TZ_CI, id, taskType);
        retError = GetTasks(TZ_CI, TZ_CI.ds_out, s);
        return retError;
    }

    internal static TzCommandError bllExecuteTask(INetClient TZ_CI)
    {
        var retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Tasks", 1, "task", typeof(string), -1);
        if (retError != TzCommandError.tzNoError) return retError;
        var tasks = TZ_CI.ds_in.Tables["Tasks"]!;
        // Only the ID of the deserialized task is used; the task that runs is the manager's own
        // instance. SingleOrDefault throws if two tasks share the ID, and an unknown ID does
        // nothing and still returns tzNoError.
        var taskToExecute = AutomationTask.Deserialize(tasks.Rows[0]["task"].ToString());
        var task = Manager.Tasks.SingleOrDefault(t => t.ID == taskToExecute.ID);
        if (task != null)
        {
            // Rights are judged from the stored task's settings, not from the task text the client
            // sent.
            if (task.Settings.IsType(AutomationTaskType.SysScheduledTask) ? !TZ_CI.IsSysLogin : !TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amRead))
                return TzCommandError.tzNotAuthorized;
            // Set before execution starts, so the run can tell whether a system login started it.
            task.IsSysExecute = TZ_CI.IsSysLogin;
            Manager.StartExecuteAsync(TZ_CI, task);
        }
        return retError;
    }

    internal static TzCommandError bllAbortTask(INetClient TZ_CI)
    {
        var retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Tasks", 1, "task", typeof(string), -1);
        if (retError != TzCommandError.tzNoError) return retError;
        var tasks = TZ_CI.ds_in.Tables["Tasks"]!;
        var sTask = AutomationTask.Deserialize(tasks.Rows[0]["task"].ToString());
        var task = Manager.Tasks.SingleOrDefault(t => t.ID == sTask.ID);
        // An unknown ID passes this check and the abort is skipped, still returning tzNoError.
        if (task is not null && (task.Settings.IsType(AutomationTaskType.SysScheduledTask) ? !TZ_CI.IsSysLogin : !TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amRead)))
            return TzCommandError.tzNotAuthorized;
        if (task is not null)
            Manager.Abort(task);

        return retError;
    }

    internal static TzCommandError bllDeleteTasks(INetClient TZ_CI)
    {
        var retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Tasks", 1, "tasks", typeof(string), -1);
        if (retError != TzCommandError.tzNoError) return retError;
        // Rights depend on the taskType the client sends in "Settings", not on the tasks being
        // deleted.
        retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, "taskType", typeof(int));
        if (retError != TzCommandError.tzNoError) return retError;
        var taskType = (AutomationTaskType)(int)TZ_CI.ds_in.Tables["Settings"]!.Rows[0]["taskType"];

        if (taskType == AutomationTaskType.SysScheduledTask)
        {
            if (!TZ_CI.IsSysLogin)
                return TzCommandError.tzNotAuthorized;
        }
        else if (taskType == AutomationTaskType.ClientScheduledTask)
        {
            if (!TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amDelete))
                return TzCommandError.tzNotAuthorized;
        }
        else if (!TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amDelete))
            return TzCommandError.tzNotAuthorized;

        var tasks = TZ_CI.ds_in.Tables["Tasks"]!;
        // The "tasks" string is parsed by AutomationHelper.LoadTasks into the IDs handed to
        // DeleteTasks.
        var idTasks = AutomationHelper.LoadTasks(tasks.Rows[0]["tasks"].ToString());
        Manager.DeleteTasks(idTasks);
        return retError;
    }

    internal static TzCommandError bllSaveTask(INetClient TZ_CI)
    {
        var retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Tasks", 1, "task", typeof(string), -1);
        if (retError != TzCommandError.tzNoError) return retError;
        retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, "taskType", typeof(int));
        if (retError != TzCommandError.tzNoError) return retError;

        var taskType = (AutomationTaskType)(int)TZ_CI.ds_in.Tables["Settings"]!.Rows[0]["taskType"];
        var tasks = TZ_CI.ds_in.Tables["Tasks"]!;
        // Deserialized before the rights check because create and update differ by ID: a task with
        // Guid.Empty needs amCreate, and one with an existing ID needs amUpdate.
        var stask = AutomationTask.Deserialize(tasks.Rows[0]["task"].ToString());

        if (taskType == AutomationTaskType.SysScheduledTask)
        {
            if (!TZ_CI.IsSysLogin)
                return TzCommandError.tzNotAuthorized;
        }
        else if (taskType == AutomationTaskType.ClientScheduledTask)
        {
            if (stask.ID == Guid.Empty && !TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amCreate))
                return TzCommandError.tzNotAuthorized;
            if (stask.ID != Guid.Empty && !TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amUpdate))
                return TzCommandError.tzNotAuthorized;
        }
        else
        {
            if (stask.ID == Guid.Empty && !TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amCreate))
                return TzCommandError.tzNotAuthorized;
            if (stask.ID != Guid.Empty && !TZ_CI.Access(TzAccessArea.AUTOMATION_TASKS, TzAccessMethod.amUpdate))
                return TzCommandError.tzNotAuthorized;
        }



        // The whole deserialized task is passed on to EditTask.
        Manager.EditTask(stask);
        return retError;
    }

    internal static TzCommandError bllEnd(INetClient TZ_CI)
    {
        Manager.Unsubscribe(TZ_CI);
        return TzCommandError.tzNoError;
    }


    internal static TzCommandError GetAutomationData(TzNetClient TZ_CI)
    {
        // Copies every cached client row; non-system logins are then cut down to the clients
        // linked to their login in UserClientCache.
        List<TzDataRow> rows = [.. TZ_CI.sqlHelper.ClientCache.Clients];
        if (!TZ_CI.IsSysLogin)
        {
            IEnumerable<Guid> clientGuids = TZ_CI.sqlHelper.UserClientCache.FindUserClients(TZ_CI.Login, Guid.Empty).Select(uc => uc[TzUserClientFrnFilter.tzUCF_refClientGUID].GuidValue);
            // A HashSet gives a constant-time lookup for each client row in the filter below.
            var hashGuids = new HashSet<Guid>(clientGuids);
            rows = rows.Where(c => hashGuids.Contains(c[TzClientFilter.tzClFClientGUID].GuidValue)).ToList();
        }
        // Sorts by trimmed client name with culture-sensitive string comparison, so clients and
        // their fiscal years come out in name order.
        rows.Sort((x, y) =>
        {
            var xValue = x[TzClientFilter.tzClClientName].StringTrimValue;
            var yValue = y[TzClientFilter.tzClClientName].StringTrimValue;
            return xValue.CompareTo(yValue);
        });
        var dtClient = TzDataTable.FromList(rows, "Client");
        TzDataTable dtFiscalYears = new(TzTable.tzFiscalYear);
        foreach (TzDataRow data in rows)
        {
            // Fiscal years are appended client by client, following the sorted order.
            var cacheData = TZ_CI.sqlHelper.ClientCache.GetData(data[TzClientFilter.tzClFClientGUID].GuidValue);
            dtFiscalYears.Rows.AddRows(cacheData.FiscalYears);
        }
        var masterDatabaseCID = TZ_CI.InstanceSettings.DBSettings.MasterDb.ID;
        var tbDB = new DataTable("DataBase");
        tbDB.Columns.Add("dbID", typeof(string));
        tbDB.Columns.Add("isMaster", typeof(bool));

        // The master database comes first with isMaster true; the loop skips its ID so it appears
        // only once.
        if (!string.IsNullOrEmpty(masterDatabaseCID))
            tbDB.Rows.Add(masterDatabaseCID, true);

        foreach (var db in TZ_CI.InstanceSettings.GetDatabases()!)
        {
            if (db.ID == masterDatabaseCID)
                continue;
            tbDB.Rows.Add(db.ID, false);
        }
        // Output tables are added in the order DataBase, Client, FiscalYear.
        TZ_CI.AddOutTable(tbDB);
        
        TZ_CI.AddOutTable(dtClient);
        TZ_CI.AddOutTable(dtFiscalYears);
        return TzCommandError.tzNoError;
    }


    internal static TzCommandError bllGetLog(INetClient TZ_CI)
    {
        // One string column; each entry becomes a single row serialized with Settings.Serialize.
        var dt = TZ_CI.ds_out.Tables.Add("LogEntries");
        dt.Columns.Add("logEntry", typeof(string));

        // The scope is disposed when the method returns, so the log manager is resolved fresh for
        // each call.
        using var scope = TZ_CI.Server.CreateScope();

        var log = scope.ServiceProvider.GetRequiredService<AutomationLogManager>();


        // Only entries for the caller's client name are returned.
        foreach (var logEntry in log.GetLogs(TZ_CI.ClientName))
        {
            dt.Rows.Add(Settings.Serialize(logEntry));
        }
        return TzCommandError.tzNoError;
    }

    internal static TzCommandError GetTasks(INetClient TZ_CI, DataSet ds, TaskSubscriber subscriber)
    {
        var retError = TzCommandError.tzNoError;

        var tbTasks = new DataTable("Tasks");
        tbTasks.Columns.Add("id", typeof(Guid));
        tbTasks.Columns.Add("tasks", typeof(string));
        // A single row holding the subscriber's ID and the manager's XML for that subscriber; the
        // method always returns tzNoError.
        tbTasks.Rows.Add(subscriber.ID, Manager.SaveToXML(subscriber));
        ds.Tables.Add(tbTasks);

        return retError;
    }

    internal static TzCommandError bllExecuteAction(TzNetClient TZ_CI)
    {

        var dt = TZ_CI.ds_in.Tables["Settings"]!;
        var retError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, "settings", typeof(string), -1);
        if (retError != TzCommandError.tzNoError) return retError;

        // The serialized settings string selects the action through
        // AutomationHelper.GetActionFromSettings.
        var settings = Settings.Deserialize((string)dt.Rows[0]["settings"]) as IActionSettings;

        var action = AutomationHelper.GetActionFromSettings(settings);


        // SQL is initialized only when the settings ask for it, and an init failure returns its
        // error before the action runs.
        if (settings.InitSQL)
        {
            retError = TZ_CI.sqlHelper.InitSQL(null, null, true, null, false, false, true, null, true, true, null, false, null);
            if (retError != TzCommandError.tzNoError)
                return retError;
        }
        try
        {
            // Only exceptions from OnExecute are caught: their message is added to the client and
            // tzExecuteError is returned, while failures in deserializing or InitSQL are not
            // caught here.
            return (action as IRemoteAutomationAction)!.OnExecute(TZ_CI, settings);
        }
        catch (Exception e)
        {
            TZ_CI.AddErrorMessage(e.Message);
            return TzCommandError.tzExecuteError;
        }

    }
}
