using System;
using System.Linq;
using RenvaVex;

namespace TelbeNix
{
    /// <summary>
    /// Names the DMS a file settings type belongs to, so settings loaded from a file find their
    /// provider (the first type argument of a list based storage is its provider's file settings).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FileProxySettingsTypeAttribute : Attribute
    {
        public FileProxySettingsTypeAttribute(DMSType type)
        {
            Type = type;
        }

        public DMSType Type { get; }

        /// <summary>The DMS of the file settings type; None when it names none.</summary>
        public static DMSType GetType(Type fileSettingsType) =>
            fileSettingsType?.GetCustomAttributes(typeof(FileProxySettingsTypeAttribute), true).OfType<FileProxySettingsTypeAttribute>().FirstOrDefault()?.Type ?? DMSType.None;
    }

    /// <summary>A document of a list based DMS as its proxy passes it on: the file, its list and sub items, its field values.</summary>
    public abstract class BaseListFileProxySettings : FileProxySettings, IBaseListFileProxySettings
    {
        public string ListID { get; set; }
        public string ListName { get; set; }
        public SubListItem[] SubItems { get; set; }
    }

    [FileProxySettingsType(DMSType.DocuWare)]
    public class DocuwareFilesProxySettings : BaseListFileProxySettings
    {
    }

    [FileProxySettingsType(DMSType.Kendox)]
    public class KendoxFilesProxySettings : BaseListFileProxySettings
    {
    }

    [FileProxySettingsType(DMSType.MFiles)]
    public class MFilesProxySettings : BaseListFileProxySettings
    {
    }

    [FileProxySettingsType(DMSType.SharePoint)]
    public class SharePointFilesProxySettings : BaseListFileProxySettings
    {
    }

}

namespace TelbeNix
{
    /// <summary>What the storage screens need to know of a storage.</summary>
    public static class DMSHelper
    {
        /// <summary>The kind of a storage (what it files); None for null.</summary>
        public static DMSStorageType GetDMSType(IDMSFileSettings settings)
        {
            switch (settings)
            {
                case IDMSTransactionFileSettings _: return DMSStorageType.Transaction;
                case IDMSInvoiceFileSettings invoice: return invoice.PersonRole == IxtaVik.TzPersonRole.DebtorPerson ? DMSStorageType.Receivables : DMSStorageType.Payables;
                case IDMSClientFileSettings _: return DMSStorageType.Client;
                case IDMSReportFileSettings _: return DMSStorageType.Report;
                default: return DMSStorageType.None;
            }
        }
    }
}
