using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Obbenix.Fa.Legacy.Types.Shared.Services;

namespace IxtaVik
{
    /// <summary>
    /// What the server reads of a licence: the licence file it comes from, the company (group) it
    /// belongs to, its codes and dates, and the outcome of the last restriction check. The licence
    /// server (ServiceLocator.LicenseServer) fills it; until it does, nothing is licensed.
    /// </summary>
    public partial class TzLicenseInstance
    {
        /// <summary>The licence of the file, as the licence server reads it.</summary>
        public TzLicenseInstance(string fileName) : this()
        {
            FileName = fileName;
            GroupName = TzLicenseManager.GetGroupByFileName(fileName);
            ServiceLocator.LicenseServer.InitLicense(this, fileName);
        }

        public string FileName { get; }

        /// <summary>The licence file: the named one, else the installation's.</summary>
        public string LicenseFilePath => FileName ?? TzTypesSettings.LicFilePath;

        /// <summary>The company the licence belongs to; empty for the installation's own licence.</summary>
        public string GroupName { get; set; } = string.Empty;

        public string LicenseCode { get; set; }
        public string Company { get; set; }
        public TzLicenseRole LicenseRole { get; set; }
        public DateTime LicenseDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string InstallCode { get; set; }
        public string NativeInstallCode { get; set; } = string.Empty;

        /// <summary>Days until a mobility licence expires.</summary>
        public int MobilityExpieredDays { get; set; }

        /// <summary>The licence text that the client gets at login.</summary>
        public string LicenseString { get; set; } = string.Empty;

        /// <summary>The licence file's dates, kind and owner as the licence server reads them.</summary>
        public int ExpireDays { get; set; }
        public bool IsExpired { get; set; }
        public bool IsForcedDemo { get; set; }
        public string Email { get; set; }
        public TzLicenseType LicenseType { get; set; }
        public TzLicenseAction LicenseAction { get; set; }

        /// <summary>The outcome of the last restriction check and its details.</summary>
        public TzLicenseProtectResult ProtectResult { get; set; }
        public TzErrorManager ErrorManager { get; } = new TzErrorManager();

        /// <summary>Whether the licence runs and licenses the item of that type.</summary>
        public bool IsLicensed(Enum type) =>
            (Status == TzLicenseStatus.OK || Status == TzLicenseStatus.Demo) && AllLicenseItems.TryGetValue(type, out ITzLicenseItem item) && item.Licensed;

        public List<ITzServerLicenseItem> GetAllLicenseItemsValues() => AllLicenseItems.Values.OfType<ITzServerLicenseItem>().ToList();
    }

    /// <summary>The licences of the companies (groups) and which one each logged-in user runs under.</summary>
    public static partial class TzLicenseManager
    {
        private static readonly Dictionary<string, TzLicenseInstance> userLicenses = new Dictionary<string, TzLicenseInstance>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, TzLicenseInstance> fileLicenses = new Dictionary<string, TzLicenseInstance>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The licence the user runs under: the one registered for the login, else the installation's.</summary>
        public static TzLicenseInstance GetInstance(string login)
        {
            lock (userLicenses)
                return login != null && userLicenses.TryGetValue(login, out TzLicenseInstance license) ? license : LicenseInstance;
        }

        /// <summary>Lets the user run under the licence of the file (the installation's when none is named).</summary>
        public static void RegisterUserLicense(string login, string fileName = null)
        {
            if (login == null)
                return;
            lock (userLicenses)
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    userLicenses.Remove(login);
                    return;
                }
                if (!fileLicenses.TryGetValue(fileName, out TzLicenseInstance license))
                    fileLicenses[fileName] = license = new TzLicenseInstance(fileName);
                userLicenses[login] = license;
            }
        }

        /// <summary>The licence file of a company: "&lt;group&gt;.lic" in the common folder; the installation's for none.</summary>
        public static string GetFileNameByGroup(string group)
        {
            return string.IsNullOrWhiteSpace(group)
                ? TzTypesSettings.LicFilePath
                : Path.Combine(TzTypesSettings.GetCommonAppDirectory(), group.Trim().ToLowerInvariant() + ".lic");
        }

        internal static string GetGroupByFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || string.Equals(Path.GetFullPath(fileName), Path.GetFullPath(TzTypesSettings.LicFilePath), StringComparison.OrdinalIgnoreCase))
                return string.Empty;
            return Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>The licences that the licence server holds for the company.</summary>
        public static List<TzLicenseInstance> GetCompanyLicenses(string group)
        {
            return ServiceLocator.LicenseServer.AllInstances.Where(l => TzIxtaVikHelper.EqualNoCase(l.GroupName, group, true)).ToList();
        }

        /// <summary>Forgets the licences of the files and the users that run under them, and resets the installation's licence.</summary>
        public static void Reset()
        {
            lock (userLicenses)
            {
                userLicenses.Clear();
                fileLicenses.Clear();
            }
            LicenseInstance.Reset();
        }

        /// <summary>Gives a company's licence file the new company name.</summary>
        public static TzCommandError RenameCompanyLicense(string group, string newGroup)
        {
            string source = GetFileNameByGroup(group);
            if (!File.Exists(source))
                return TzCommandError.LICENSE_NO_LICENSE;
            File.Move(source, GetFileNameByGroup(newGroup));
            Forget(source);
            return TzCommandError.OK;
        }

        /// <summary>Deletes a company's licence file.</summary>
        public static void RemoveCompanyLicense(string group)
        {
            string file = GetFileNameByGroup(group);
            if (File.Exists(file))
                File.Delete(file);
            Forget(file);
        }

        private static void Forget(string fileName)
        {
            lock (userLicenses)
            {
                if (!fileLicenses.TryGetValue(fileName, out TzLicenseInstance license))
                    return;
                fileLicenses.Remove(fileName);
                foreach (string login in userLicenses.Where(p => p.Value == license).Select(p => p.Key).ToList())
                    userLicenses.Remove(login);
            }
        }

        public static bool IsLicensed(Enum type, string login) => GetInstance(login).IsLicensed(type);

        /// <summary>NoError when the user's licence licenses the item, else LICENSE_NO_LICENSE.</summary>
        public static TzCommandError CheckLicense(Enum type, string login) => IsLicensed(type, login) ? TzCommandError.OK : TzCommandError.LICENSE_NO_LICENSE;

        public static string GetLicenseString(string login) => GetInstance(login).LicenseString;

        /// <summary>Adds the outcome of the user's last licence check ("LicenseError") to the data set.</summary>
        public static void AddErrorTable(DataSet ds, string login)
        {
            TzLicenseInstance license = GetInstance(login);
            license.ErrorManager.Error = TzAttributProvider.GetAttribute<TzCommandErrorAttribute>(license.ProtectResult)?.Error ?? TzCommandError.OK;
            ds.Tables.Add(license.ErrorManager.GetDataTable("LicenseError"));
        }
    }

    /// <summary>The result codes of the licence library's calls: 0 is success, any other value an error.</summary>
    public enum TzLicenseOperationResult
    {
        OK = 0,
    }

    /// <summary>The properties the licence library is asked for by number (QueryProperty).</summary>
    public enum TzLicenseQueryPropertyObject
    {
        /// <summary>The licence file's XML.</summary>
        LICENSE_XML = 0,
    }

    /// <summary>Where licence files lie.</summary>
    public static class TzLicenseFileHelper
    {
        /// <summary>The full path of a licence file: the installation's for none, a relative name in the common folder.</summary>
        public static string GetLicenseFilePath(string path)
        {
            return string.IsNullOrEmpty(path) ? TzTypesSettings.LicFilePath : Path.Combine(TzTypesSettings.GetCommonAppDirectory(), path);
        }

        /// <summary>The text of the installation's licence file, which a bound device gets; empty when there is none.</summary>
        public static string GetLicenseFile()
        {
            string path = GetLicenseFilePath(null);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }
    }

    /// <summary>The licence item of the user accounts: the users a licence allows are its licensed count plus the default ones.</summary>
    public class TzUserAccountLicenseItem : TzLicenseItem
    {
        /// <summary>The code the licence library counts the licensed users under.</summary>
        public const string UserLicenseCode = "USERS";

        /// <summary>The users allowed beyond the licensed count: none.</summary>
        public const int DefaultUserCount = 0;

        public TzUserAccountLicenseItem() : base(TzLicenseItemType.UserAccount) { }

        /// <summary>Whether the licence covers web users without web user packages; the licence server sets it.</summary>
        public bool IsTopalino { get; set; }

        /// <summary>The active desktop users of the company (licenseName) among the user rows.</summary>
        public int GetCount(string group, IEnumerable<TzDataRow> users) => CountUsers(group, users, u => u[TzUserAccountFilter.isObbenixUser].BooleanValue);

        /// <summary>The active web users of the company among the user rows.</summary>
        public int GetWebUsersCount(string group, IEnumerable<TzDataRow> users) => CountUsers(group, users, u => u[TzUserAccountFilter.isWebUser].BooleanValue);

        /// <summary>The active API users of the company that are not desktop users too (those hold a desktop seat).</summary>
        public int GetApiUsersCount(string group, IEnumerable<TzDataRow> users) =>
            CountUsers(group, users, u => u[TzUserAccountFilter.isAPIUser].BooleanValue && !u[TzUserAccountFilter.isObbenixUser].BooleanValue);

        private static int CountUsers(string group, IEnumerable<TzDataRow> users, Func<TzDataRow, bool> counts) =>
            users.Count(u => !u[TzUserAccountFilter.isInactive].BooleanValue
                && (u[TzUserAccountFilter.licenseName].StringTrimValue ?? string.Empty).EqualNoCase(group ?? string.Empty, true)
                && counts(u));
    }

    /// <summary>The licence item of the users' rights on clients: it counts a company's assignments of users to clients.</summary>
    public class TzUserClientLicenseItem : TzLicenseItem
    {
        public TzUserClientLicenseItem(TzLicenseItemType type) : base(type) { }

        /// <summary>
        /// The user-client rows of the company (their licenseName), leaving out those of the
        /// inactive users among the user rows (by login).
        /// </summary>
        public int GetCount(string group, IEnumerable<TzDataRow> userClients, IEnumerable<TzDataRow> users)
        {
            var inactive = new HashSet<string>(users.Where(u => u[TzUserAccountFilter.isInactive].BooleanValue)
                .Select(u => u[TzUserAccountFilter.login].StringTrimValue), StringComparer.OrdinalIgnoreCase);
            return userClients.Count(uc => (uc[TzUserClientFrnFilter.licenseName].StringTrimValue ?? string.Empty).EqualNoCase(group ?? string.Empty, true)
                && !inactive.Contains(uc[TzUserClientFrnFilter.userLogin].StringTrimValue ?? string.Empty));
        }
    }

    /// <summary>The licence item of the web user packages: the web users the licence allows.</summary>
    public class TzWebUserPackage : TzLicenseItem
    {
        public TzWebUserPackage(TzLicenseItemType type) : base(type) { }

        public int TotalWebUserCount => RestrictionCount;
    }

    /// <summary>The licence item of the REST/API user packages: its restriction is the API users allowed.</summary>
    public class TzApiUser : TzLicenseItem
    {
        public TzApiUser(TzLicenseItemType type) : base(type) { }
    }

    /// <summary>The licence item of the consolidation (between the companies' clients).</summary>
    public class TzConsolidationLicenseItem : TzLicenseItem
    {
        public TzConsolidationLicenseItem(TzLicenseItemType type) : base(type) { }
    }

    /// <summary>
    /// A licence item switched on per client: the user-client flag that turns it on (FieldEnum);
    /// its restriction is the clients that may have it.
    /// </summary>
    public class TzClientDependentLicenseItem : TzLicenseItem
    {
        public TzClientDependentLicenseItem(TzLicenseItemType type, TzUserClientFilter field) : base(type)
        {
            FieldEnum = field;
        }

        public TzUserClientFilter FieldEnum { get; }

        /// <summary>The item's name as the user reads it.</summary>
        public string LicenseName => TzLocalization.GetEnumText(Type);
    }
}
