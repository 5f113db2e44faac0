using System;
using System.Collections.Generic;
using IxtaVik;

namespace RenvaVex
{
    /// <summary>
    /// Base of the settings of the automation actions: the action kind, the task list it belongs
    /// to (TaskType), and whether it runs per client. Only the read/write properties of a settings
    /// class are stored with the task.
    /// </summary>
    public abstract class ActionSettings : Settings, IActionSettings
    {
        public abstract ActionType ActionType { get; }

        /// <summary>The task list that offers the action: maintenance (server), client or report tasks.</summary>
        public virtual AutomationTaskType TaskType => AutomationTaskType.Maintenance;

        /// <summary>The action works on a client's database, so the session opens it first.</summary>
        public virtual bool InitSQL => false;

        public virtual bool ClientDependent => false;

        public virtual bool MultiClientDependent => false;

        /// <summary>A short description of what the task does, shown in the task list.</summary>
        public virtual string Details => string.Empty;
    }

    /// <summary>Waits for a time (milliseconds) on the server; a test of the automation.</summary>
    public class SleepSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.None;
        public int SleepTime { get; set; } = 1000;
        public override string Details => SleepTime + " ms";
    }

    /// <summary>Updates the bank master data.</summary>
    public class SyncBankSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.SyncBanks;
        public override AutomationTaskType TaskType => AutomationTaskType.Client;
    }

    /// <summary>Reads the exchange rates: the daily rates or the monthly ones.</summary>
    public class SyncCurrencySettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.SyncCurrency;
        public override AutomationTaskType TaskType => AutomationTaskType.Client;
        public bool IsDailyRate { get; set; } = true;
    }

    /// <summary>
    /// The reconciliation action, no longer offered: the automation manager removes a stored task
    /// of it when it starts.
    /// </summary>
    public class ReconciliationSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.Reconciliation;
    }

    /// <summary>A job on the instance's databases: all of them, or those listed (database ids).</summary>
    public abstract class DatabaseJobSettings : ActionSettings
    {
        public bool AllDatabases { get; set; } = true;
        public List<string> DataBases { get; set; } = new List<string>();
        public override string Details => AllDatabases ? string.Empty : string.Join(", ", DataBases);
    }

    public class DBBackupSettings : DatabaseJobSettings
    {
        public override ActionType ActionType => ActionType.DatabaseBackup;
    }

    public class DBRebuildIndexesSettings : DatabaseJobSettings
    {
        public override ActionType ActionType => ActionType.DatabaseRebuildIndexes;
    }

    /// <summary>Files the documents that wait for the DMS, database by database.</summary>
    public class DMSPendingDocumentsSettings : DatabaseJobSettings
    {
        public override ActionType ActionType => ActionType.DMSPendingDocuments;
    }

    public class CheckForUpdatesSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.CheckForUpdates;
        public bool ShowMessages { get; set; } = true;
        public bool AutoUpdate { get; set; }
        /// <summary>An update found asks the user before it is installed.</summary>
        public bool AskUser { get; set; } = true;
    }

    /// <summary>Base of the backups that write one file.</summary>
    public abstract class BackupFileSettings : ActionSettings
    {
        public string BackupFilePath { get; set; }
        public override string Details => BackupFilePath ?? string.Empty;
    }

    /// <summary>Writes the instance's database settings, encrypted with the password when Encrypt is set.</summary>
    public class BackupDBSettingsSettings : BackupFileSettings
    {
        public override ActionType ActionType => ActionType.BackupDBSettings;
        public bool Encrypt { get; set; }
        public string Password { get; set; }
    }

    public class BackupReportJobsSettings : BackupFileSettings
    {
        public override ActionType ActionType => ActionType.BackupReportJobs;
    }

    public class BackupCustomReportsSettings : BackupFileSettings
    {
        public override ActionType ActionType => ActionType.BackupCustomReports;
    }

    public class BackupAttachmentsSettings : BackupFileSettings
    {
        public override ActionType ActionType => ActionType.BackupAttachments;
    }

    /// <summary>Books the bank statements of a folder on the client's account.</summary>
    public class AccountSynchronizationSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.AccountSynchronization;
        public override AutomationTaskType TaskType => AutomationTaskType.Client;
        public override bool InitSQL => true;
        public override bool ClientDependent => true;
        public string AccountCode { get; set; }
        public string StatementsFolder { get; set; }
        public bool OverrideExistTransactions { get; set; }
        public override string Details => AccountCode ?? string.Empty;
    }

    /// <summary>Files the documents of the clients' transactions, payables and receivables in the DMS.</summary>
    public class DmsTransactionSynchronizationSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.DmsTransactionSynchronization;
        public override AutomationTaskType TaskType => AutomationTaskType.Client;
        public override bool InitSQL => true;
        public override bool ClientDependent => true;
        public override bool MultiClientDependent => true;
        public bool SyncTransaction { get; set; } = true;
        public bool SyncPayables { get; set; } = true;
        public bool SyncReceivables { get; set; } = true;
    }

    /// <summary>Prints a report job of the client into a file of the DMS storage.</summary>
    public class PrintReportSettings : ActionSettings
    {
        public override ActionType ActionType => ActionType.ReportAction;
        public override AutomationTaskType TaskType => AutomationTaskType.Report;
        public override bool ClientDependent => true;
        public int ReportCollectionID { get; set; }
        public int ReportLanguage { get; set; }
        public string ReportName { get; set; }
        public Guid StorageID { get; set; }
        public ListLabelExportTarget FileType { get; set; } = ListLabelExportTarget.Pdf;
        public override string Details => ReportName ?? string.Empty;
    }
}
