using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using IxtaVik;

namespace RenvaVex
{
    /// <summary>
    /// A scheduled automation task: an action's settings, its schedule (ValueDate is the first run,
    /// Frequency the interval), the clients it runs for and the state of its last run. The server's
    /// automation manager keeps the tasks (the tasks file, AutomationHelper.SaveTasks) and the admin
    /// client edits them; both pass a task as the XML of Serialize.
    /// </summary>
    public class AutomationTask : Settings
    {
        /// <summary>When this program first used a task: the start that an OnStartup task runs after.</summary>
        private static readonly DateTime StartTime = DateTime.Now;

        protected AutomationTask()
        {
            CreationDate = DateTime.Now;
            ValueDate = CreationDate;
            Clients = new List<string>();
        }

        public AutomationTask(IActionSettings settings) : this()
        {
            Settings = settings;
        }

        /// <summary>Empty for a task the server has not stored yet; the server then gives it one.</summary>
        public Guid ID { get; set; }
        public string Name { get; set; }
        public IActionSettings Settings { get; set; }
        public TaskFrequency Frequency { get; set; }
        public DateTime ValueDate { get; set; }
        public DateTime CreationDate { get; set; }
        public string UserName { get; set; }

        /// <summary>The client the task runs for, when it names one client.</summary>
        public string ClientName { get; set; }
        public string FiscalYearName { get; set; }
        /// <summary>The clients of a task that runs for several clients.</summary>
        public List<string> Clients { get; set; }
        public bool IsAllClients { get; set; }

        /// <summary>Run at the next pass of the manager whatever the schedule; cleared by the run.</summary>
        public bool AutoStart { get; set; }
        /// <summary>A task of the server itself (update check, pending documents), listed only when the settings allow.</summary>
        public bool IsHidden { get; set; }

        public bool IsExecuting { get; set; }
        public bool IsSysExecute { get; set; }
        public DateTime LastExecution { get; set; } = DateTime.MinValue;
        public bool IsLastSuccessfull { get; set; }
        public string LastError { get; set; }

        public string Details => Settings?.Details;

        /// <summary>
        /// The next run: Manual tasks never run by themselves (MaxValue), OnStartup tasks once after
        /// each start, the intervals (OnceInADay, Every15/30Minutes) that long after the last run,
        /// the others at the first point of their schedule after the last run (a task that never
        /// ran is due at its ValueDate).
        /// </summary>
        [XmlIgnore]
        public DateTime ExecutionDate
        {
            get
            {
                switch (Frequency)
                {
                    case TaskFrequency.Manual:
                        return DateTime.MaxValue;
                    case TaskFrequency.OnStartup:
                        return LastExecution < StartTime ? StartTime : DateTime.MaxValue;
                    case TaskFrequency.OnceInADay:
                    case TaskFrequency.Every15Minutes:
                    case TaskFrequency.Every30Minutes:
                        if (LastExecution == DateTime.MinValue)
                            return ValueDate;
                        return LastExecution.AddMinutes(Frequency == TaskFrequency.OnceInADay ? 24 * 60 : Frequency == TaskFrequency.Every15Minutes ? 15 : 30);
                }
                DateTime next = ValueDate;
                if (LastExecution < next)
                    return next;
                switch (Frequency)
                {
                    case TaskFrequency.Hourly:
                        return next.AddHours(Math.Floor((LastExecution - next).TotalHours) + 1);
                    case TaskFrequency.Daily:
                        return next.AddDays(Math.Floor((LastExecution - next).TotalDays) + 1);
                    case TaskFrequency.Weekly:
                        return next.AddDays((Math.Floor((LastExecution - next).TotalDays / 7) + 1) * 7);
                }
                // Months and years are counted from ValueDate, so a run on the 31st stays on the
                // last day of shorter months.
                int months = Frequency == TaskFrequency.Yearly ? 12 : 1;
                int count = ((LastExecution.Year - next.Year) * 12 + LastExecution.Month - next.Month) / months;
                while (next.AddMonths(count * months) <= LastExecution)
                    count++;
                return next.AddMonths(count * months);
            }
        }

        public List<string> GetClientNames()
        {
            if (Clients != null && Clients.Count > 0)
                return Clients.ToList();
            return string.IsNullOrWhiteSpace(ClientName) ? new List<string>() : new List<string> { ClientName };
        }

        public bool IsHaveAnyClient => IsAllClients || GetClientNames().Count > 0;

        public bool IsHaveClient(string clientName) =>
            IsAllClients || GetClientNames().Any(c => string.Equals(c, clientName, StringComparison.OrdinalIgnoreCase));

        /// <summary>Ends a run: the run is the last execution, and a pending auto start is done.</summary>
        public void OnComplete()
        {
            LastExecution = DateTime.Now;
            IsExecuting = false;
            AutoStart = false;
        }

        public string Serialize() => RenvaVex.Settings.Serialize(this);

        public static AutomationTask Deserialize(string task) => Deserialize<AutomationTask>(task);
    }

    /// <summary>
    /// The tasks as one XML text, and the work that belongs to a task's settings: the server's
    /// action and the admin client's setup page are the classes named after the settings class
    /// ("SleepSettings": "SleepAction", "SleepSetup") in the same namespace, looked up in the
    /// loaded assemblies; a settings class without its own takes its base class's (the database
    /// jobs share DatabaseJobSettings).
    /// </summary>
    public class AutomationHelper
    {
        /// <summary>
        /// The list is stored as this library's SettingsList: the server (.NET) and the admin client
        /// (.NET Framework) name the framework's own list class by different assemblies.
        /// </summary>
        public static string SaveTasks(List<AutomationTask> tasks)
        {
            var list = new SettingsList<AutomationTask>();
            if (tasks != null)
                list.AddRange(tasks);
            return Settings.Serialize(list);
        }

        public static List<AutomationTask> LoadTasks(string tasks) => Settings.Deserialize<List<AutomationTask>>(tasks) ?? new List<AutomationTask>();

        public static FrequencyResolver GetFrequencyAttribute(Enum frequency) =>
            TzAttributProvider.GetAttribute(frequency, typeof(FrequencyResolver)) as FrequencyResolver;

        public static object GetActionFromSettings(AutomationTask task) => GetActionFromSettings(task?.Settings);

        public static object GetActionFromSettings(ISettings settings) => CreateFor(settings, "Action");

        public static object GetSetupFromSettings(ISettings settings) => CreateFor(settings, "Setup");

        private static object CreateFor(ISettings settings, string kind)
        {
            if (settings == null)
                return null;
            for (Type type = settings.GetType(); type != null && type != typeof(Settings); type = type.BaseType)
            {
                string name = type.Name.EndsWith("Settings") ? type.Name.Substring(0, type.Name.Length - "Settings".Length) : type.Name;
                string fullName = type.Namespace + "." + name + kind;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type found = assembly.GetType(fullName, false);
                    if (found != null && !found.IsAbstract)
                        return Activator.CreateInstance(found, true);
                }
            }
            return null;
        }
    }

    public static class AutomationHelperExtensions
    {
        public static FrequencyResolver GetFrequencyAttribute(this TaskFrequency frequency) => AutomationHelper.GetFrequencyAttribute(frequency);
    }

    public static class IActionSettingsHelper
    {
        /// <summary>Whether the action belongs to the task list of that type (All holds every action).</summary>
        public static bool IsType(this IActionSettings settings, AutomationTaskType taskType)
        {
            if (taskType == AutomationTaskType.All)
                return true;
            return settings is ActionSettings actionSettings && actionSettings.TaskType == taskType;
        }
    }

    /// <summary>
    /// A run of a task as the automation log keeps it; FileSettings is the stored file of a report
    /// that the run printed.
    /// </summary>
    public class AutomationLogEntry : Settings
    {
        public string TaskName { get; set; }
        public string ClientName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime FinishDate { get; set; }
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
        public TelbeNix.IDMSReportFileSettings FileSettings { get; set; }
    }
}
