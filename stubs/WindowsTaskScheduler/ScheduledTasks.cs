// Stand-in for the Task Scheduler 1.0 class library (its own namespace would hide .NET's TaskScheduler
// class from every file of 010, so it is WindowsTaskScheduler here): the scheduled tasks
// of this machine, each a ".job" file in the scheduler's Tasks folder (%WINDIR%\Tasks; where there
// is no Windows folder, "Tasks" in the user's local application data). Only what 010 calls: the
// task names, opening, creating, saving and deleting a task, its program, parameters and daily
// triggers, and the edit dialog. Nothing here runs a task: the Windows scheduler service does that.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace WindowsTaskScheduler
{
    /// <summary>The scheduled tasks of the local machine.</summary>
    public class ScheduledTasks
    {
        public static string Folder
        {
            get
            {
                string windows = Environment.GetEnvironmentVariable("WINDIR");
                return Path.Combine(string.IsNullOrEmpty(windows) ? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) : windows, "Tasks");
            }
        }

        /// <summary>The names of the tasks, each with its ".job" suffix.</summary>
        public string[] GetTaskNames()
        {
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.job").Select(Path.GetFileName).ToArray() : new string[0];
        }

        /// <summary>The task of that name (with or without ".job"); null when there is none.</summary>
        public SchedulerTask OpenTask(string name)
        {
            string path = PathOf(name);
            return File.Exists(path) ? SchedulerTask.Load(path) : null;
        }

        /// <summary>A new task of that name; it is stored when saved. A task of that name must not exist.</summary>
        public SchedulerTask CreateTask(string name)
        {
            string path = PathOf(name);
            if (File.Exists(path))
                throw new ArgumentException("A task named '" + name + "' already exists.", nameof(name));
            return new SchedulerTask(path);
        }

        /// <summary>Deletes the task of that name; false when there is none.</summary>
        public bool DeleteTask(string name)
        {
            string path = PathOf(name);
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        private static string PathOf(string name)
        {
            return Path.Combine(Folder, name.EndsWith(".job", StringComparison.OrdinalIgnoreCase) ? name : name + ".job");
        }
    }

    /// <summary>A scheduled task: the program it starts, its parameters and its triggers.</summary>
    public class SchedulerTask
    {
        private readonly string path;

        internal SchedulerTask(string path)
        {
            this.path = path;
        }

        public string Name => Path.GetFileNameWithoutExtension(path);

        public string ApplicationName { get; set; } = string.Empty;

        public string Parameters { get; set; } = string.Empty;

        public TriggerList Triggers { get; } = new TriggerList();

        /// <summary>Stores the task in the scheduler's folder.</summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XElement("Task",
                new XElement("ApplicationName", ApplicationName),
                new XElement("Parameters", Parameters),
                new XElement("Triggers", Triggers.Cast<DailyTrigger>().Select(t => new XElement("DailyTrigger",
                    new XAttribute("hour", t.StartHour), new XAttribute("minutes", t.StartMinute), new XAttribute("daysInterval", t.DaysInterval))))).Save(path);
        }

        internal static SchedulerTask Load(string path)
        {
            XElement root = XElement.Load(path);
            var task = new SchedulerTask(path)
            {
                ApplicationName = (string)root.Element("ApplicationName") ?? string.Empty,
                Parameters = (string)root.Element("Parameters") ?? string.Empty,
            };
            foreach (XElement trigger in root.Element("Triggers")?.Elements("DailyTrigger") ?? Enumerable.Empty<XElement>())
                task.Triggers.Add(new DailyTrigger((short)(int)trigger.Attribute("hour"), (short)(int)trigger.Attribute("minutes"), (short)(int)trigger.Attribute("daysInterval")));
            return task;
        }

        /// <summary>
        /// The task's property sheet: its program, its parameters and the time and interval of its
        /// first daily trigger. OK saves the task; the answer is whether it was saved.
        /// </summary>
        public bool DisplayForEdit(IntPtr owner)
        {
            DailyTrigger first = Triggers.Cast<DailyTrigger>().FirstOrDefault();
            using (var form = new Form { Text = Name, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(420, 170), MinimizeBox = false, MaximizeBox = false })
            {
                var program = new TextBox { Name = "tb_Program", Text = ApplicationName, Bounds = new Rectangle(110, 12, 298, 20) };
                var parameters = new TextBox { Name = "tb_Parameters", Text = Parameters, Bounds = new Rectangle(110, 40, 298, 20) };
                var time = new DateTimePicker { Name = "dtp_Time", Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Bounds = new Rectangle(110, 68, 80, 20),
                    Value = DateTime.Today.AddHours(first?.StartHour ?? 0).AddMinutes(first?.StartMinute ?? 0) };
                var interval = new NumericUpDown { Name = "num_Days", Minimum = 1, Maximum = 365, Value = first?.DaysInterval ?? 1, Bounds = new Rectangle(110, 96, 80, 20) };
                var ok = new Button { Name = "btn_OK", Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(252, 134, 75, 25) };
                var cancel = new Button { Name = "btn_Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(333, 134, 75, 25) };
                form.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Run:", Bounds = new Rectangle(12, 15, 95, 20) }, program,
                    new Label { Text = "Parameters:", Bounds = new Rectangle(12, 43, 95, 20) }, parameters,
                    new Label { Text = "Start time:", Bounds = new Rectangle(12, 71, 95, 20) }, time,
                    new Label { Text = "Every (days):", Bounds = new Rectangle(12, 99, 95, 20) }, interval,
                    ok, cancel,
                });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                Control ownerControl = owner == IntPtr.Zero ? null : Control.FromHandle(owner);
                if (form.ShowDialog(ownerControl) != DialogResult.OK)
                    return false;
                ApplicationName = program.Text;
                Parameters = parameters.Text;
                var edited = new DailyTrigger((short)time.Value.Hour, (short)time.Value.Minute, (short)interval.Value);
                if (first == null)
                    Triggers.Add(edited);
                else
                    Triggers[Triggers.IndexOf(first)] = edited;
                Save();
                return true;
            }
        }
    }

    /// <summary>The triggers of a task.</summary>
    public class TriggerList : CollectionBase
    {
        public Trigger this[int index]
        {
            get { return (Trigger)List[index]; }
            set { List[index] = value; }
        }

        public int Add(Trigger trigger) => List.Add(trigger);

        public int IndexOf(Trigger trigger) => List.IndexOf(trigger);
    }

    /// <summary>When a task starts.</summary>
    public abstract class Trigger
    {
    }

    /// <summary>Starts the task every daysInterval days at the hour and minute given.</summary>
    public class DailyTrigger : Trigger
    {
        public DailyTrigger(short hour, short minutes, short daysInterval)
        {
            if (hour < 0 || hour > 23 || minutes < 0 || minutes > 59 || daysInterval < 1)
                throw new ArgumentOutOfRangeException(nameof(hour), "The time or the interval is out of range.");
            StartHour = hour;
            StartMinute = minutes;
            DaysInterval = daysInterval;
        }

        public short StartHour { get; }

        public short StartMinute { get; }

        public short DaysInterval { get; }

        public override string ToString()
        {
            string time = new DateTime(2000, 1, 1, StartHour, StartMinute, 0).ToString("HH:mm", CultureInfo.InvariantCulture);
            return DaysInterval == 1 ? "At " + time + " every day" : "At " + time + " every " + DaysInterval + " days";
        }
    }
}
