/*
 * Enumerations for reporting and scheduled actions: report export targets, the kinds of scheduled
 * action with their localization IDs, task frequencies each bound to a resolver attribute, and
 * SharePoint authentication flows with display labels. Several members are aliases that share
 * another member's value.
 */
using IxtaVik;

namespace RenvaVex
{
    /// <summary>
    /// Values follow declaration order from Pdf = 0 to Pptx = 22, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum ListLabelExportTarget
    {
        Pdf,
        Html,
        Rtf,
        Bitmap,
        MetaFile,
        Tiff,
        MultiTiff,
        Jpeg,
        Png,
        Xls,
        Xlsx,
        Docx,
        Xps,
        Mhtml,
        Xhtml,
        Svg,
        Jqm,
        Xml,
        Text,
        TextLayout,
        Tty,
        Preview,
        Pptx
    }

    /// <summary>
    /// Values are explicit from 0 to 16; every member except None and the closing alias carries a
    /// localization ID string.
    /// </summary>
    public enum ActionType
    {
        None = 0,
        [TzLocalization(null, null, null, "ID_ActionType_ReportAction")]
        ReportAction = 1,
        [TzLocalization(null, null, null, "ID_ActionType_SyncCurrency")]
        SyncCurrency = 2,
        [TzLocalization(null, null, null, "ID_ActionType_SyncBanks")]
        SyncBanks = 3,
        [TzLocalization(null, null, null, "ID_ActionType_DatabaseRebuildIndexes")]
        DatabaseRebuildIndexes = 4,
        [TzLocalization(null, null, null, "ID_ActionType_DatabaseBackup")]
        DatabaseBackup = 5,
        [TzLocalization(null, null, null, "ID_ActionType_BackupDBSettings")]
        BackupDBSettings = 6,
        [TzLocalization(null, null, null, "ID_ActionType_Reconciliation")]
        Reconciliation = 7,
        [TzLocalization(null, null, null, "ID_ActionType_DmsTransactionSynchronization")]
        DmsTransactionSynchronization = 8,
        [TzLocalization(null, null, null, "ID_ActionType_AccountSynchronization")]
        AccountSynchronization = 9,
        [TzLocalization(null, null, null, "ID_ActionType_DMSPendingDocuments")]
        DMSPendingDocuments = 10,
        [TzLocalization(null, null, null, "ID_ActionType_CheckForUpdates")]
        CheckForUpdates = 11,
        [TzLocalization(null, null, null, "ID_ActionType_BackupAttachments")]
        BackupAttachments = 12,
        [TzLocalization(null, null, null, "ID_ActionType_BackupCustomReports")]
        BackupCustomReports = 13,
        [TzLocalization(null, null, null, "ID_ActionType_BackupReportJobs")]
        BackupReportJobs = 14,
        [TzLocalization(null, null, null, "ID_ActionType_EDocumentInvoiceAutomation")]
        EDocumentInvoiceAutomation = 15,
        [TzLocalization(null, null, null, "ID_ActionType_EBillCustomerAccessImport")]
        EBillCustomerAccessImport = 16,
        /// <summary>
        /// Alias of DmsTransactionSynchronization with value 8, so both spellings compare equal and
        /// ToString on 8 may return either name.
        /// </summary>
        DMSTransactionSynchronization = DmsTransactionSynchronization
    }

    /// <summary>
    /// Values run from Manual = 0 to Every30Minutes = 9 in declaration order, and each member is
    /// tagged with its own resolver attribute.
    /// </summary>
    public enum TaskFrequency
    {
        [ManualFrequencyResolver]
        Manual,

        [OnStartupFrequencyResolver]
        OnStartup,

        [DailyFrequencyResolver]
        Daily,

        [WeeklyFrequencyResolver]
        Weekly,

        [MonthlyFrequencyResolver]
        Monthly,

        [YearlyFrequencyResolver]
        Yearly,

        [HourlyFrequencyResolver] 
        Hourly,

        // The server's own tasks: a run a day, or every quarter or half hour, counted from the
        // last run.
        [OnceInADayFrequencyResolver]
        OnceInADay,

        [Every15MinutesFrequencyResolver]
        Every15Minutes,

        [Every30MinutesFrequencyResolver]
        Every30Minutes
    }

    /// <summary>
    /// Values run from AppPassword = 0 to ClientSecretFlow = 6; each flow carries a display label.
    /// </summary>
    public enum SharePointConnectionAuthType
    {
        [TzLocalization("App Password")]
        AppPassword,

        [TzLocalization("On-Premise")]
        OnPremise,

        [TzLocalization("Device Code")]
        DeviceCodeFlow,
        
        [TzLocalization("User Password")]
        UserPasswordFlow,

        [TzLocalization("Certificate")]
        CertificateFlow,

        [TzLocalization("Interactive")]
        InteractiveFlow,

        [TzLocalization("Client Secret")]
        ClientSecretFlow,

        // The names the SharePoint login data controls use.
        PnpDeviceCode = DeviceCodeFlow,
        /// <summary>
        /// Aliases share their target's value, so ToString on such a value may return either name.
        /// </summary>
        OAuthAppOnlyAuthenticationUsernamedPassword = UserPasswordFlow,
        OAuthAppOnlyAuthenticationCertificate = CertificateFlow,
        Interactive = InteractiveFlow
    }
}
