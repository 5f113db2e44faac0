using System;
using System.Collections.Generic;
using System.Linq;
using RenvaVex;
using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// What a DMS provider stores: its type and its profiles. A profile holds the connection
    /// (general settings) and the file storages for transactions, clients, receivables, payables
    /// and reports; the provider's storages are those of its profiles.
    /// </summary>
    public class DMSProviderSettings : Settings
    {
        /// <summary>
        /// Stored as the enum's number (see ToText).
        /// </summary>
        public DMSType Type { get; set; }

        public SettingsList<DMSProfileSettings> DMSProfilesSettings { get; set; } = new SettingsList<DMSProfileSettings>();

        /// <summary>The profile whose general settings were last made current (SetCurrentSettings).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DMSProfileSettings CurrentProfileSettings { get; set; }

        // A provider holds at most one active storage of each single kind across its profiles.
        public IDMSTransactionFileSettings TransactionSettings => DMSProfilesSettings.Select(p => p.TransactionSettings).SingleOrDefault(s => s != null);
        /// <summary>
        /// Like TransactionSettings, this throws InvalidOperationException when two profiles each
        /// hold one of this kind.
        /// </summary>
        public IDMSClientFileSettings ClientSettings => DMSProfilesSettings.Select(p => p.ClientSettings).SingleOrDefault(s => s != null);
        public IDMSInvoiceFileSettings ReceivablesSettings => DMSProfilesSettings.Select(p => p.ReceivablesSettings).SingleOrDefault(s => s != null);
        public IDMSInvoiceFileSettings PayablesSettings => DMSProfilesSettings.Select(p => p.PayablesSettings).SingleOrDefault(s => s != null);

        /// <summary>
        /// Reports differ from the single kinds: every profile may add several active storages.
        /// </summary>
        public IEnumerable<IDMSReportFileSettings> GetReportSettings() => DMSProfilesSettings.SelectMany(p => p.ReportSettings);
        public IEnumerable<IDMSReportFileSettings> GetInactiveReportSettings() => DMSProfilesSettings.SelectMany(p => p.InactiveReportSettings);
        public IEnumerable<IDMSTransactionFileSettings> GetInactiveTransactionSettings() => DMSProfilesSettings.SelectMany(p => p.InactiveTransactionSettings);
        public IEnumerable<IDMSClientFileSettings> GetInactiveClientSettings() => DMSProfilesSettings.SelectMany(p => p.InactiveClientSettings);
        public IEnumerable<IDMSInvoiceFileSettings> GetInactiveReceivablesSettings() => DMSProfilesSettings.SelectMany(p => p.InactiveReceivablesSettings);
        public IEnumerable<IDMSInvoiceFileSettings> GetInactivePayablesSettings() => DMSProfilesSettings.SelectMany(p => p.InactivePayablesSettings);
        /// <summary>
        /// Profiles without general settings are skipped.
        /// </summary>
        public IEnumerable<IDMSGeneralSettings> GetGeneralSettings() => DMSProfilesSettings.Select(p => p.GeneralSettings).Where(s => s != null);

        /// <summary>The profile that holds these general settings; null if none does.</summary>
        public DMSProfileSettings GetProfileSettings(IDMSGeneralSettings settings) =>
            settings == null ? null : DMSProfilesSettings.FirstOrDefault(p => p.ID == settings.ID);

        /// <summary>
        /// Null or unknown settings clear CurrentProfileSettings. Being XmlIgnore, it is never
        /// restored on load.
        /// </summary>
        public void SetCurrentSettings(IDMSGeneralSettings settings)
        {
            CurrentProfileSettings = GetProfileSettings(settings);
        }
    }

    /// <summary>
    /// One profile of a DMS provider: its connection and its file storages. The profile is known by
    /// the ID of its general settings, which the file settings name as their ProfileID.
    /// </summary>
    public class DMSProfileSettings : Settings
    {
        /// <summary>
        /// Decides which general settings and storage classes the Create methods return.
        /// </summary>
        public DMSType DocumentProviderType { get; set; }

        /// <summary>The provider type, as the storage screens read it.</summary>
        public DMSType DMSSProviderType => DocumentProviderType;

        /// <summary>Whether the user may change the profile (the storage screens set it from the licence and rights).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsAccessed { get; set; }

        /// <summary>
        /// Declared as an interface, so it is stored with its class and read back as that class.
        /// </summary>
        public IDMSGeneralSettings GeneralSettings { get; set; }

        /// <summary>
        /// Not stored; it follows GeneralSettings. Without general settings it is Guid.Empty, and
        /// storages created then have ProfileID Guid.Empty, so IsCorrect is false.
        /// </summary>
        public Guid ID => GeneralSettings?.ID ?? Guid.Empty;

        public string Name => GeneralSettings?.Name;

        /// <summary>
        /// At most one active storage of each of these kinds per profile. Null means none and
        /// writes no element.
        /// </summary>
        public IDMSTransactionFileSettings TransactionSettings { get; set; }
        public IDMSClientFileSettings ClientSettings { get; set; }
        public IDMSInvoiceFileSettings ReceivablesSettings { get; set; }
        public IDMSInvoiceFileSettings PayablesSettings { get; set; }
        public SettingsList<IDMSReportFileSettings> ReportSettings { get; set; } = new SettingsList<IDMSReportFileSettings>();

        public SettingsList<IDMSTransactionFileSettings> InactiveTransactionSettings { get; set; } = new SettingsList<IDMSTransactionFileSettings>();
        public SettingsList<IDMSClientFileSettings> InactiveClientSettings { get; set; } = new SettingsList<IDMSClientFileSettings>();
        public SettingsList<IDMSInvoiceFileSettings> InactiveReceivablesSettings { get; set; } = new SettingsList<IDMSInvoiceFileSettings>();
        public SettingsList<IDMSInvoiceFileSettings> InactivePayablesSettings { get; set; } = new SettingsList<IDMSInvoiceFileSettings>();
        public SettingsList<IDMSReportFileSettings> InactiveReportSettings { get; set; } = new SettingsList<IDMSReportFileSettings>();

        /// <summary>New, empty general settings of this profile's provider.</summary>
        public IDMSGeneralSettings CreateGeneralSettings()
        {
            // Any type without a login class of its own gets DMSGeneralSettings carrying the type,
            // so OnGetDMSType still reports this profile's provider.
            switch (DocumentProviderType)
            {
                case DMSType.ELO: return new EloLoginSettings();
                case DMSType.Therefore: return new ThereforeLoginSettings();
                case DMSType.Kendox: return new KendoxLoginSettings();
                case DMSType.SharePoint: return new SharePointLoginSettings();
                case DMSType.DocuWare: return new DocuwareLoginSettings();
                case DMSType.MFiles: return new MFilesLoginSettings();
                default: return new DMSGeneralSettings { ProviderType = DocumentProviderType };
            }
        }

        // A list based provider files into its lists (BaseList...DMSSettings of its file settings
        // type), Agorum by search pattern and ID field; the others take the plain storages.
        public IDMSTransactionFileSettings CreateTransactionSettings() => CreateStorage<IDMSTransactionFileSettings>(typeof(BaseListTransactionDMSSettings<>), () => new AgorumTransactionDMSFileSettings(), () => new DMSTransactionFileSettings());
        /// <summary>
        /// Clients and reports pass no Agorum variant, so Agorum gets the plain storage for them.
        /// </summary>
        public IDMSClientFileSettings CreateClientSettings() => CreateStorage<IDMSClientFileSettings>(typeof(BaseListDMSClientFileSettings<>), null, () => new DMSClientFileSettings());
        public IDMSInvoiceFileSettings CreateReceivablesSettings() => CreateInvoiceStorage(TzPersonRole.DebtorPerson);
        public IDMSInvoiceFileSettings CreatePayablesSettings() => CreateInvoiceStorage(TzPersonRole.CreditorPerson);
        public IDMSReportFileSettings CreateReportSettings() => CreateStorage<IDMSReportFileSettings>(typeof(BaseListReportDMSSettings<>), null, () => new DMSReportFileSettings());

        /// <summary>The file settings type of a list based provider's documents; null for the other providers.</summary>
        public static Type GetListFileSettingsType(DMSType type)
        {
            // Every type not listed here, Agorum included, returns null and so gets no list
            // storage.
            switch (type)
            {
                case DMSType.DocuWare: return typeof(DocuwareFilesProxySettings);
                case DMSType.Kendox: return typeof(KendoxFilesProxySettings);
                case DMSType.MFiles: return typeof(MFilesProxySettings);
                case DMSType.Therefore: return typeof(ThereforeProxySettings);
                case DMSType.SharePoint: return typeof(SharePointFilesProxySettings);
                case DMSType.ELO: return typeof(EloProxySettings);
                default: return null;
            }
        }

        IDMSInvoiceFileSettings CreateInvoiceStorage(TzPersonRole role)
        {
            IDMSInvoiceFileSettings settings = CreateStorage<IDMSInvoiceFileSettings>(typeof(BaseListInvoiceDMSSettings<>), () => new AgorumInvoiceDMSFileSettings(), () => new DMSInvoiceFileSettings());
            // ActivateSettings picks the receivables or payables slot by this role alone.
            settings.PersonRole = role;
            return settings;
        }

        /// <summary>
        /// Order: a list based provider first, then Agorum when it has its own class, then the
        /// plain storage. For example, DocuWare with a transaction storage gives
        /// BaseListTransactionDMSSettings&lt;DocuwareFilesProxySettings&gt;.
        /// </summary>
        T CreateStorage<T>(Type listStorage, Func<T> agorum, Func<T> plain) where T : IDMSFileSettings
        {
            Type fileSettings = GetListFileSettingsType(DocumentProviderType);
            T settings = fileSettings != null ? (T)Activator.CreateInstance(listStorage.MakeGenericType(fileSettings))
                : DocumentProviderType == DMSType.Agorum && agorum != null ? agorum() : plain();
            // Set from this profile's ID, which is Guid.Empty while GeneralSettings is null.
            settings.ProfileID = ID;
            return settings;
        }

        /// <summary>
        /// Every role other than DebtorPerson counts as payables.
        /// </summary>
        static bool IsReceivables(IDMSInvoiceFileSettings settings) => settings.PersonRole == TzPersonRole.DebtorPerson;

        /// <summary>Removes the storage from this profile, active or not.</summary>
        public void DeleteSettings(IDMSFileSettings settings)
        {
            // Deactivating first moves an active storage into an inactive list, and the removals
            // below then drop it. Done the other way round, an active storage would be left behind
            // as inactive.
            DeactivateSettings(settings);
            InactiveTransactionSettings.RemoveAll(s => s.ID == settings.ID);
            InactiveClientSettings.RemoveAll(s => s.ID == settings.ID);
            InactiveReceivablesSettings.RemoveAll(s => s.ID == settings.ID);
            InactivePayablesSettings.RemoveAll(s => s.ID == settings.ID);
            InactiveReportSettings.RemoveAll(s => s.ID == settings.ID);
        }

        /// <summary>Moves an active storage to the inactive ones of its kind.</summary>
        public void DeactivateSettings(IDMSFileSettings settings)
        {
            // Matches by ID, not by reference, and the argument is what goes into the inactive
            // list. A storage not active in this profile matches no case and nothing changes.
            switch (settings)
            {
                case IDMSTransactionFileSettings transaction when TransactionSettings?.ID == settings.ID:
                    TransactionSettings = null;
                    InactiveTransactionSettings.Add(transaction);
                    break;
                case IDMSClientFileSettings client when ClientSettings?.ID == settings.ID:
                    ClientSettings = null;
                    InactiveClientSettings.Add(client);
                    break;
                // The receivables slot is checked before payables, by ID rather than by role.
                case IDMSInvoiceFileSettings invoice when ReceivablesSettings?.ID == settings.ID:
                    ReceivablesSettings = null;
                    InactiveReceivablesSettings.Add(invoice);
                    break;
                case IDMSInvoiceFileSettings invoice when PayablesSettings?.ID == settings.ID:
                    PayablesSettings = null;
                    InactivePayablesSettings.Add(invoice);
                    break;
                // The guard itself removes the report from the active list. The case runs only
                // when at least one was removed.
                case IDMSReportFileSettings report when ReportSettings.RemoveAll(s => s.ID == settings.ID) > 0:
                    InactiveReportSettings.Add(report);
                    break;
            }
        }

        /// <summary>Makes a storage the active one of its kind (reports: one more active storage).</summary>
        public void ActivateSettings(IDMSFileSettings settings)
        {
            // Set first, so a storage taken from another profile now belongs to this one.
            settings.ProfileID = ID;
            switch (settings)
            {
                // The storage that was active before is replaced and is not moved to the inactive
                // list.
                case IDMSTransactionFileSettings transaction:
                    InactiveTransactionSettings.RemoveAll(s => s.ID == settings.ID);
                    TransactionSettings = transaction;
                    break;
                case IDMSClientFileSettings client:
                    InactiveClientSettings.RemoveAll(s => s.ID == settings.ID);
                    ClientSettings = client;
                    break;
                case IDMSInvoiceFileSettings invoice when IsReceivables(invoice):
                    InactiveReceivablesSettings.RemoveAll(s => s.ID == settings.ID);
                    ReceivablesSettings = invoice;
                    break;
                case IDMSInvoiceFileSettings invoice:
                    InactivePayablesSettings.RemoveAll(s => s.ID == settings.ID);
                    PayablesSettings = invoice;
                    break;
                case IDMSReportFileSettings report:
                    InactiveReportSettings.RemoveAll(s => s.ID == settings.ID);
                    // Keeps one active report storage per ID.
                    if (!ReportSettings.Any(s => s.ID == settings.ID))
                        ReportSettings.Add(report);
                    break;
            }
        }
    }

    #region File settings
    /// <summary>
    /// A storage of a profile: where and under which name a kind of document is filed, and the
    /// field values it is filed with.
    /// </summary>
    public abstract class DMSFileSettings : Settings, IDMSFileSettings
    {
        /// <summary>
        /// Each new instance gets a new ID. Reading a stored storage overwrites it, so IDs survive
        /// saving and loading.
        /// </summary>
        public Guid ID { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        /// <summary>
        /// Unlike the profile's IsAccessed, this one is stored.
        /// </summary>
        public bool IsAccessed { get; set; }
        public string FileID { get; set; }
        public Guid ProfileID { get; set; }
        /// <summary>The name a filed document gets, without extension; empty keeps the document's own name.</summary>
        public string FileName { get; set; }
        public DateTime ModifyDate { get; set; }
        public List<FieldValue> FieldValues { get; set; } = new List<FieldValue>();

        public virtual bool IsCorrect => ProfileID != Guid.Empty;

        /// <summary>
        /// For example, FileName "Invoice" and "docs/scan.pdf" give "Invoice.pdf"; an empty
        /// FileName gives "scan.pdf".
        /// </summary>
        public string GetFileName(string fileName) =>
            string.IsNullOrWhiteSpace(FileName) ? System.IO.Path.GetFileName(fileName) : FileName + System.IO.Path.GetExtension(fileName);

        /// <summary>
        /// ID, Name and ProfileID are left unchanged. Null field values become an empty list, so
        /// FieldValues is never null afterwards.
        /// </summary>
        public void FromProxyFileSettings(IFileProxySettings proxyFileSettings)
        {
            FileID = proxyFileSettings.FileID;
            FileName = proxyFileSettings.FileName;
            ModifyDate = proxyFileSettings.ModifyDate;
            FieldValues = proxyFileSettings.FieldValues ?? new List<FieldValue>();
        }

        /// <summary>
        /// A new list, so adding or removing values in the proxy does not change this storage's
        /// list.
        /// </summary>
        public IFileProxySettings ToProxyFileSettings() =>
            new FileProxySettings { FileID = FileID, FileName = FileName, ModifyDate = ModifyDate, FieldValues = FieldValues.ToList() };

        /// <summary>
        /// Keeps only the first field value. Zero or one value is left as is.
        /// </summary>
        public void Minimize()
        {
            if (FieldValues.Count > 1)
                FieldValues = FieldValues.Take(1).ToList();
        }
    }

    public class DMSTransactionFileSettings : DMSFileSettings, IDMSTransactionFileSettings
    {
        public string ClientName { get; set; }
        public string FiscalYearName { get; set; }
        public int DocNum { get; set; }
    }

    public class DMSInvoiceFileSettings : DMSFileSettings, IDMSInvoiceFileSettings
    {
        public string ClientName { get; set; }
        public TzPersonRole PersonRole { get; set; }
        public int InvoiceNum { get; set; }
    }

    public class DMSClientFileSettings : DMSFileSettings, IDMSClientFileSettings
    {
        public string ClientName { get; set; }
        public bool IsMandate { get; set; }
    }

    public class DMSReportFileSettings : DMSFileSettings, IDMSReportFileSettings
    {
        public string ClientName { get; set; }
    }

    /// <summary>A filed document as a DMS proxy passes it on: its id, name, date and field values.</summary>
    public class FileProxySettings : Settings, IFileProxySettings
    {
        public List<FieldValue> FieldValues { get; set; } = new List<FieldValue>();
        public string FileName { get; set; }
        public string FileID { get; set; }
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// Compares FileID only, so two null FileIDs count as the same.
        /// </summary>
        public bool AreSameID(IFileProxySettings fileSettings) => fileSettings != null && fileSettings.FileID == FileID;
    }
    #endregion

    #region Providers
    /// <summary>A provider whose profiles are plain DMSProfileSettings of its type.</summary>
    public abstract class DMSProviderItemOfType : DMSProviderItem
    {
        /// <summary>
        /// The new profile's type comes from OnGetType, so its storages follow this provider.
        /// </summary>
        protected override DMSProfileSettings OnCreateProfileSettings() => new DMSProfileSettings { DocumentProviderType = OnGetType() };
    }

    public class ObbenixDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "Obbenix"; protected override DMSType OnGetType() => DMSType.Obbenix; }
    public class DocuwareDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "DocuWare"; protected override DMSType OnGetType() => DMSType.DocuWare; }
    public class SharePointDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "SharePoint"; protected override DMSType OnGetType() => DMSType.SharePoint; }
    public class KendoxDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "Kendox"; protected override DMSType OnGetType() => DMSType.Kendox; }
    public class MFilesDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "M-Files"; protected override DMSType OnGetType() => DMSType.MFiles; }
    public class EloDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "ELO"; protected override DMSType OnGetType() => DMSType.ELO; }
    public class AgorumDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "Agorum"; protected override DMSType OnGetType() => DMSType.Agorum; }
    public class ThereforeDMSProviderItem : DMSProviderItemOfType { protected override string OnGetName() => "Therefore"; protected override DMSType OnGetType() => DMSType.Therefore; }
    #endregion

    #region General settings
    /// <summary>The connection settings of a provider that stores nothing beyond a name.</summary>
    public class DMSGeneralSettings : BaseDMSGeneralSettings
    {
        /// <summary>
        /// Stored, so this class still reports its provider after reading back.
        /// </summary>
        public DMSType ProviderType { get; set; }
        protected override DMSType OnGetDMSType() => ProviderType;
        protected override bool OnGetIsCorrect() => true;
        protected override string[] OnIgnoreCompareProperties() => new[] { nameof(ID), nameof(Name) };
        protected override string OnGetInfoString() => Name;
    }

    /// <summary>Login to a web based DMS: address and user.</summary>
    public abstract class DMSWebLoginSettings : BaseDMSGeneralSettings
    {
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The password is not needed for the settings to count as correct.
        /// </summary>
        protected override bool OnGetIsCorrect() => !string.IsNullOrWhiteSpace(Url) && !string.IsNullOrWhiteSpace(UserName);
        protected override string[] OnIgnoreCompareProperties() => new[] { nameof(ID), nameof(Name) };
        /// <summary>
        /// For example, UserName "admin" and Url "dms:8080" give "admin@dms:8080".
        /// </summary>
        protected override string OnGetInfoString() => UserName + "@" + Url;
    }

    public class EloLoginSettings : DMSWebLoginSettings
    {
        public string Language { get; set; }
        protected override DMSType OnGetDMSType() => DMSType.ELO;
    }

    public class ThereforeLoginSettings : DMSWebLoginSettings
    {
        public string TenantName { get; set; }
        protected override DMSType OnGetDMSType() => DMSType.Therefore;
    }

    public class KendoxLoginSettings : BaseDMSGeneralSettings
    {
        public string Url { get; set; }
        public string ServerName { get; set; }
        public string Port { get; set; }
        public string Client { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Language { get; set; }
        public string ProtectionDomain { get; set; }
        public List<string> ProtectionDomains { get; set; }
        protected override DMSType OnGetDMSType() => DMSType.Kendox;
        /// <summary>
        /// Needs Login and either Url or ServerName.
        /// </summary>
        protected override bool OnGetIsCorrect() => !string.IsNullOrWhiteSpace(Login) && (!string.IsNullOrWhiteSpace(Url) || !string.IsNullOrWhiteSpace(ServerName));
        protected override string[] OnIgnoreCompareProperties() => new[] { nameof(ID), nameof(Name), nameof(ProtectionDomains) };
        /// <summary>
        /// Url wins when set. Otherwise Login "admin", ServerName "srv" and Port "4000" give
        /// "admin@srv:4000".
        /// </summary>
        protected override string OnGetInfoString() => Login + "@" + (string.IsNullOrWhiteSpace(Url) ? ServerName + ":" + Port : Url);
    }
    #endregion
}

namespace RenvaVex
{
    /// <summary>Login to SharePoint: by user and password (on premise with a domain), or as an app of a tenant.</summary>
    public class SharePointLoginSettings : TelbeNix.BaseDMSGeneralSettings
    {
        public string Server { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string ClientId { get; set; }
        public string TenantId { get; set; }
        public string CertificateThumbprint { get; set; }
        /// <summary>How the login authenticates (which login data the SharePoint login control shows).</summary>
        public SharePointConnectionAuthType AuthType { get; set; }
        protected override TelbeNix.DMSType OnGetDMSType() => TelbeNix.DMSType.SharePoint;
        /// <summary>
        /// Only Server is required, whatever AuthType is.
        /// </summary>
        protected override bool OnGetIsCorrect() => !string.IsNullOrWhiteSpace(Server);
        protected override string[] OnIgnoreCompareProperties() => new[] { nameof(ID), nameof(Name) };
        protected override string OnGetInfoString() => Server;
    }
}
