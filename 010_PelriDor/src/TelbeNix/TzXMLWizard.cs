using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using PelvaTor;
using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// The engine of the XML wizard: it reads the server's list of clients and backup templates,
    /// finds the working folder (the backup path, or one of its date subfolders), and backs each
    /// client up into a file there (TzXMLBackupWizard) or restores it from one (TzXMLRestoreWizard).
    /// A client's file is named by TzUtils.CreateClientXMLName, as the wizard's grid shows it, with
    /// ".zip" or ".xml" after it.
    /// </summary>
    public abstract class TzXMLWizard
    {
        /// <summary>The format of a date subfolder's name.</summary>
        public const string DateFolderFormat = "yyyy-MM-dd";

        private readonly bool m_isManagerOwner;
        private readonly bool m_silent;

        /// <summary>The wizard's log of what it did and of its errors.</summary>
        public static string ErrorLogPath => Path.Combine(TzTypesSettings.LogDirectory, "XMLWizard.log");

        /// <summary>
        /// A wizard that owns its manager creates one (with a login window unless silent) when none
        /// is given, and logs it out when it is done for good.
        /// </summary>
        protected TzXMLWizard(TzBaseClientManager manager, bool isManagerOwner, bool silent)
        {
            m_isManagerOwner = isManagerOwner;
            m_silent = silent;
            Manager = manager ?? new TzBaseClientManager(true, !silent);
        }

        public TzBaseClientManager Manager { get; }

        public TzXMLWizardSettings Settings { get; set; }

        public abstract TzXMLWizardType Type { get; }

        /// <summary>The server command that lists the clients and templates for this wizard.</summary>
        protected abstract TzCommand ListCommand { get; }

        public string TypeName => TzLocalization.GetEnumText(Type);

        public bool UseDateSubFolder => Settings.UseDateFolder;

        public string BackupPath => Settings.BackupPath;

        public string TemplateName => Settings.TemplateName;

        public TzFileDeleterSettings DeleterSettings
        {
            get { return Settings.DeleterSettings; }
            set { Settings.DeleterSettings = value; }
        }

        /// <summary>The clients the server lists (null until GetClientTable has read them).</summary>
        public TzDataTable ClientTable { get; private set; }

        /// <summary>The backup templates: the default one (empty GUID) first, then the server's.</summary>
        public List<TzTemplateSettings> TemplateSettings { get; private set; }

        /// <summary>The date subfolder worked in, when date subfolders are used.</summary>
        public TzDateFolder CurrentFolder { get; set; }

        /// <summary>
        /// The subfolders of the backup path, newest first (a folder named by its date is dated so,
        /// any other by its last change); a backup always offers today's folder. The current
        /// folder is kept when it is still there, else today's (backup) or the newest (restore).
        /// Without date subfolders the list is empty.
        /// </summary>
        public List<TzDateFolder> GetFolders()
        {
            var folders = new List<TzDateFolder>();
            if (!UseDateSubFolder)
            {
                CurrentFolder = null;
                return folders;
            }
            if (!string.IsNullOrEmpty(BackupPath) && Directory.Exists(BackupPath))
                foreach (string dir in Directory.GetDirectories(BackupPath))
                {
                    bool isDate = DateTime.TryParseExact(Path.GetFileName(dir), DateFolderFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date);
                    folders.Add(new TzDateFolder(dir, isDate ? date : Directory.GetLastWriteTime(dir), true, isDate));
                }
            string today = TodayFolder;
            if (Type == TzXMLWizardType.Backup && !folders.Any(f => SamePath(f.Name, today)))
                folders.Add(new TzDateFolder(today, DateTime.Today, true, true));
            folders = folders.OrderByDescending(f => f.Date).ThenBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToList();

            TzDateFolder current = CurrentFolder == null ? null : folders.FirstOrDefault(f => SamePath(f.Name, CurrentFolder.Name));
            if (current == null)
                current = Type == TzXMLWizardType.Backup ? folders.First(f => SamePath(f.Name, today)) : folders.FirstOrDefault();
            CurrentFolder = current;
            return folders;
        }

        /// <summary>The working folder: the current date subfolder, or the backup path.</summary>
        public string OnGetFileName()
        {
            if (UseDateSubFolder && CurrentFolder != null)
                return CurrentFolder.Name;
            return BackupPath;
        }

        /// <summary>The client's file in the working folder (".zip" with the ZIP option, else ".xml").</summary>
        public string GetFilePath(TzDataRow row)
        {
            return Path.Combine(OnGetFileName() ?? string.Empty, GetFileName(row) + (Settings.UseZIPArchive ? ".zip" : ".xml"));
        }

        /// <summary>The date of the client's file, or DateTime.MinValue when there is none.</summary>
        public DateTime GetFileDate(TzDataRow row)
        {
            if (row == null || string.IsNullOrEmpty(OnGetFileName()))
                return DateTime.MinValue;
            string path = GetFilePath(row);
            return File.Exists(path) ? File.GetLastWriteTime(path) : DateTime.MinValue;
        }

        /// <summary>Whether the client can be processed in the working folder.</summary>
        public abstract bool Processable(TzDataRow row);

        /// <summary>Backs the client up or restores it; the server's result.</summary>
        public abstract TzCommandError ProcessClient(TzDataRow row);

        /// <summary>
        /// Reads the clients and the templates from the server; a failure is shown (or only logged
        /// when silent) and leaves the lists empty.
        /// </summary>
        public void GetClientTable()
        {
            ClientTable = null;
            TemplateSettings = null;
            using (TzQuery query = new TzQuery(this, ListCommand))
            using (TzQuery result = Manager.ProcessQuery(query, false))
            {
                if (result.Result != TzCommandError.NoError)
                {
                    LogError(result.Result);
                    return;
                }
                ClientTable = new TzDataTable(TzTable.Client, result.DS);
                var templates = new List<TzTemplateSettings> { new TzTemplateSettings { Name = "<Default>", GUID = Guid.Empty } };
                DataTable templateTable = result.DS.Tables[TzTableProvider.Instance.GetTableName(TzTable.TemplateSettings)];
                if (templateTable != null)
                    foreach (DataRow templateRow in templateTable.Rows)
                    {
                        var template = new TzTemplateSettings();
                        template.FillData(templateRow);
                        string id = new TzFieldInfo(TzTemplateSettingsFilter.templateSettingsID).Name;
                        if (templateTable.Columns.Contains(id) && templateRow[id] is Guid guid)
                            template.GUID = guid;
                        templates.Add(template);
                    }
                TemplateSettings = templates;
            }
        }

        /// <summary>Writes a line to the wizard's log; withDate puts the time before it.</summary>
        public void LogMessage(string message, bool withDate = false)
        {
            Settings?.LogManager?.WriteLog(new TzLogItem(message, string.Empty, withDate));
        }

        /// <summary>After a run: a backup with "delete files" set removes the old files the deleter settings name.</summary>
        public virtual void AfterProcess()
        {
            if (Type == TzXMLWizardType.Backup && Settings.DeleteFiles && !string.IsNullOrEmpty(BackupPath) && Directory.Exists(BackupPath))
                new TzFileDeleter(DeleterSettings, this).Execute();
        }

        /// <summary>Connects and logs in with the settings' login, without any window; a failure is logged.</summary>
        public void SilentConnect()
        {
            if (!Manager.ConnectAndLogin(out string message))
                Settings.LogManager?.WriteLog(new TzLogItem(message, TypeName));
        }

        /// <summary>Ends the wizard; when it ends for good and owns its manager, the manager logs out.</summary>
        public void Done(bool final = false)
        {
            if (!final || !m_isManagerOwner || Manager.IsDisposed)
                return;
            if (Manager.IsLogined)
                Manager.Logout();
            Manager.Dispose();
        }

        /// <summary>The client's file name without extension, as the wizard's grid shows it.</summary>
        protected static string GetFileName(TzDataRow row)
        {
            return TzUtils.CreateClientXMLName(row[TzClientFilter.CompanyName].StringTrimValue, row[TzClientFilter.Code].StringTrimValue);
        }

        /// <summary>The query of one client: its GUID, the file name, the ZIP option and the template.</summary>
        protected TzQuery CreateClientQuery(TzCommand command, TzDataRow row, string fileName, bool useZip)
        {
            var query = new TzQuery(this, command) { UseMemory = false };
            DataTable client = query.DS.Tables.Add(TzTableProvider.Instance.GetTableName(TzTable.Client));
            client.Columns.Add("GUID", typeof(Guid));
            client.Rows.Add(row[TzClientFilter.GUID].GuidValue);
            DataTable settings = query.DS.Tables.Add("Settings");
            settings.Columns.Add("fileName", typeof(string));
            settings.Columns.Add("useZip", typeof(bool));
            settings.Rows.Add(fileName, useZip);
            DataTable template = query.DS.Tables.Add("TemplateSettings");
            template.Columns.Add("name", typeof(string));
            template.Rows.Add(TemplateName ?? string.Empty);
            return query;
        }

        protected void LogError(TzCommandError error)
        {
            if (m_silent || Settings?.LogManager == null)
                Settings?.LogManager?.WriteLog(error);
            else
                Settings.LogManager.ShowError(error);
        }

        private string TodayFolder => Path.Combine(BackupPath ?? string.Empty, DateTime.Today.ToString(DateFolderFormat, CultureInfo.InvariantCulture));

        private static bool SamePath(string a, string b) => string.Equals(a?.TrimEnd('\\', '/'), b?.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Backs the ticked clients up into files in the working folder.</summary>
    public class TzXMLBackupWizard : TzXMLWizard
    {
        public TzXMLBackupWizard(TzBaseClientManager manager, bool isManagerOwner, bool silent)
            : base(manager, isManagerOwner, silent)
        {
        }

        public override TzXMLWizardType Type => TzXMLWizardType.Backup;

        protected override TzCommand ListCommand => TzCommand.XMLBackUpWizard;

        /// <summary>Any client can be backed up once there is a folder to write to.</summary>
        public override bool Processable(TzDataRow row) => !string.IsNullOrEmpty(OnGetFileName());

        /// <summary>
        /// The server exports the client and sends the file back; it is moved into the working
        /// folder (created when missing), ".zip" when the server zipped it, replacing an older one.
        /// </summary>
        public override TzCommandError ProcessClient(TzDataRow row)
        {
            string folder = OnGetFileName();
            if (string.IsNullOrEmpty(folder))
                return TzCommandError.L_ErrorInvalidArguments;
            string fileName = GetFileName(row);
            using (TzQuery query = CreateClientQuery(TzCommand.XMLBackUp, row, fileName, Settings.UseZIPArchive))
            using (TzQuery result = Manager.ProcessQuery(query, false))
            {
                if (result.Result != TzCommandError.NoError)
                    return result.Result;
                TzQueryAttachment attachment = result.Attachments["xmlbackup"];
                if (attachment == null || !File.Exists(attachment.filePath))
                    return TzCommandError.L_CannotCompleteOperation;
                DataTable answer = result.DS.Tables["Result"];
                bool zipped = answer != null && answer.Rows.Count > 0 && answer.Columns.Contains("waszipped") && (bool)answer.Rows[0]["waszipped"];
                Directory.CreateDirectory(folder);
                TzUtils.MoveFile(attachment.filePath, Path.Combine(folder, fileName + (zipped ? ".zip" : ".xml")));
                return TzCommandError.NoError;
            }
        }
    }

    /// <summary>Restores the ticked clients from their files in the working folder.</summary>
    public class TzXMLRestoreWizard : TzXMLWizard
    {
        public TzXMLRestoreWizard(TzBaseClientManager manager, bool isManagerOwner, bool silent)
            : base(manager, isManagerOwner, silent)
        {
        }

        public override TzXMLWizardType Type => TzXMLWizardType.Restore;

        protected override TzCommand ListCommand => TzCommand.XMLRestoreWizard;

        /// <summary>Only a client whose file is in the working folder can be restored.</summary>
        public override bool Processable(TzDataRow row) => GetFileDate(row) != DateTime.MinValue;

        /// <summary>Sends the client's file to the server, which reads the client's data back from it.</summary>
        public override TzCommandError ProcessClient(TzDataRow row)
        {
            string path = GetFilePath(row);
            if (!File.Exists(path))
                return TzCommandError.L_ErrorInvalidArguments;
            using (TzQuery query = CreateClientQuery(TzCommand.XMLRestore, row, GetFileName(row), Settings.UseZIPArchive))
            {
                query.Attachments.Add(new TzQueryAttachment("xmlrestore", path, false, 0));
                using (TzQuery result = Manager.ProcessQuery(query, false))
                    return result.Result;
            }
        }
    }
}
