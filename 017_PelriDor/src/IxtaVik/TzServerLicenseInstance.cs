/*
 * Loads a license file through a license service session and answers questions about it (customer
 * fields, type, expiry, status, module license counts, mobile clients) by running XPath queries
 * over the loaded license XML. Init must run before any query. On a cache hit it parses XML held
 * in static per-file dictionaries. On a miss it opens a service session behind a static gate,
 * loads the XML, stores it and the license key, and closes the session. Each instance memoizes
 * query results in `_dictCache` and nullable fields, and `ResetXmlCacheValues` clears them
 * whenever the document is replaced. A file watcher and the import and registration methods evict
 * static entries so the next Init reloads from the service.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Obbenix.Fa.Legacy.Types.Shared.License;
using Obbenix.Fa.Legacy.Types.Shared.Modules;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Windows;
using Obbenix.License;
using IxtaVik;

namespace IxtaVik
{
    /// <summary>
    /// Each instance is bound to one resolved license file path. The native library handle, the
    /// watcher, the gate and both dictionaries are static and shared by every instance.
    /// </summary>
    public class TzServerLicenseInstance : ILicenseServerInstance
    {
        /// <summary>
        /// When true, QueryLicense returns 0 for every code and QueryProtectCode returns an empty
        /// string. It also seeds m_isForcedDemo for instances constructed afterwards.
        /// </summary>
        public static bool IsDemo = false;
        /// <summary>
        /// Holds the handle returned when the static constructor loads the library at
        /// `TzTypesSettings.LicDllPath`.
        /// </summary>
        static IntPtr ptrLicense = IntPtr.Zero;
        /// <summary>
        /// Guards both static dictionaries; every read and write of them in this class happens
        /// inside lock(sync).
        /// </summary>
        static object sync = new object();

        /// <summary>
        /// Maps a license file path to the OuterXml of its loaded license. Dictionary uses ordinal,
        /// case-sensitive keys, so a watcher path evicts an entry only when its text matches
        /// exactly.
        /// </summary>
        static Dictionary<string, string> LicenseFilesCache = new Dictionary<string, string>();
        /// <summary>
        /// Maps a license file path to its license key, filled together with LicenseFilesCache in
        /// Init, so GetLicenseCodeByPath can answer without an instance.
        /// </summary>
        static Dictionary<string, string> LicenseCodesCache = new Dictionary<string, string>();
        /// <summary>
        /// Kept in a static field so the watcher stays referenced and keeps raising events for the
        /// lifetime of the type.
        /// </summary>
        static private FileSystemWatcher watcher;

        /// <summary>
        /// Resolved absolute path from GetLicenseFilePath, or empty when creating its directory
        /// failed.
        /// </summary>
        private string m_licenseFileName = string.Empty;
        private string m_lastErrorMessage = string.Empty;
        /// <summary>
        /// Passed by ref to OpenSession, so the service may replace the value given to Init.
        /// </summary>
        private string m_Session = string.Empty;

        // license node paths
        private const string installationPath = "/license/installation";
        /// <summary>
        /// The three section paths are absolute, and the item paths below are relative parts that
        /// GetXMLValue joins with "/".
        /// </summary>
        private const string statusPath = "/license/status";
        private const string typePath = "/license/type";
        /// <summary>
        /// Joined with typePath this becomes "/license/type/id".
        /// </summary>
        private const string licenseTypePath = "id";
        private const string autoRenewPath = "auto-renew";
        private const string autoRenewDaysPath = "auto-renew-days";
        /// <summary>
        /// Starts with "/", so the join gives "/license/installation//valid-through", which in
        /// XPath matches a valid-through element at any depth below installation.
        /// </summary>
        private const string licenseRentExpirationDays = "/valid-through";
        /// <summary>
        /// Same double-slash join as valid-through, so the expired flag may sit at any depth below
        /// installation.
        /// </summary>
        private const string licenseExpired = "/expired";
        /// <summary>
        /// Read under the status section, giving "/license/status/currentinstallationcode".
        /// </summary>
        private const string installationCodePath = "currentinstallationcode";
        private const string licenseRolePath = "/license/network";
        /// <summary>
        /// Joined with installationPath, e.g. "/license/installation/registeredcustomer/company".
        /// </summary>
        private const string companyPath = "registeredcustomer/company";
        private const string firstnamePath = "registeredcustomer/firstname";
        private const string surnamePath = "registeredcustomer/surname";
        private const string emailPath = "registeredcustomer/email";
        /// <summary>
        /// Absolute, and queried directly by GetMobileClientsList rather than through the memoized
        /// GetXMLValue.
        /// </summary>
        private const string mobileLicensePath = "/license/network/mobileclients";

        /// <summary>
        /// Null until the first Init, so LicenseXML and HasLicenseData need Init to have run. Each
        /// Init replaces it with a new document.
        /// </summary>
        private XmlDocument m_licenseXML;
        /// <summary>
        /// True only after Init loaded XML from the cache or the service. Done clears it, and
        /// GetLicenseStatus and GetProtectResult check it first.
        /// </summary>
        private bool m_isActive = false;
        /// <summary>
        /// Last outcome stored by GetLicenseStatus. While it is not OK, GetProtectResult returns it
        /// as is without re-running checks, and Done resets it to OK.
        /// </summary>
        private TzLicenseProtectResult m_initProtectResult =  TzLicenseProtectResult.OK;
        private LicenseService _licService = null;
        /// <summary>
        /// Copied from the static IsDemo when the instance is created; later changes to IsDemo do
        /// not reach this instance.
        /// </summary>
        private bool m_isForcedDemo = IsDemo;
        /// <summary>
        /// Length of the fallback period ExpirationDate adds to the install date when the license
        /// has no valid-through value.
        /// </summary>
        const int demoDaysCount = 30;
        /// <summary>
        /// LoadXml resets this to false. When true, GetProtectResult skips the two
        /// protect-attribute checks.
        /// </summary>
        private bool m_fromXML = false;

        // синхронизация и балансировка запросов на чтение лиценз-файла
        static ManualResetEvent locker = new ManualResetEvent(true);
        /// <summary>
        /// Set once this instance has taken the static gate, so LisenseCloseSession releases the
        /// gate only for an instance that acquired it.
        /// </summary>
        bool isLocked = false;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="licFileName"></param>
        public TzServerLicenseInstance(string licFileName)
        {
            // The path is resolved here, and resolving it may create the license directory.
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), ".ctor");
            m_licenseFileName = GetLicenseFilePath(licFileName);
        }

        /// <summary>
        /// Runs once before the type's first use. It loads the license library and watches the
        /// common application directory for *.lic files. Any exception is logged and swallowed, so
        /// if watcher setup fails, static entries are evicted only by ResetCache or the import and
        /// registration methods.
        /// </summary>
        static TzServerLicenseInstance()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "static .ctor");
            try
            {
                ptrLicense = TzWindowsUtils.LoadLibrary(TzTypesSettings.LicDllPath);

                watcher = new FileSystemWatcher();
                watcher.Path = TzTypesSettings.GetCommonAppDirectory();
                // LastWrite makes content edits raise Changed, and FileName covers create, delete
                // and rename of license files.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
                watcher.Filter = "*.lic";

                // Add event handlers.
                watcher.Changed += new FileSystemEventHandler(OnChanged);
                watcher.Created += new FileSystemEventHandler(OnChanged);
                watcher.Deleted += new FileSystemEventHandler(OnChanged);
                watcher.Renamed += new RenamedEventHandler(OnRenamed);

                // Subdirectories are included so license files kept in nested folders also evict
                // their cache entries.
                watcher.IncludeSubdirectories = true;

                // Begin watching.
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(TzServerLicenseInstance), ex);
            }
        }

        /// <summary>
        /// Handles Changed, Created and Deleted on a watcher thread. It drops both entries for the
        /// affected path so the next Init for that file goes back to the service.
        /// </summary>
        private static void OnChanged(object source, FileSystemEventArgs e)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(OnChanged), "before lock", e.FullPath);
            lock (sync)
            {
                if (LicenseFilesCache.ContainsKey(e.FullPath))
                    LicenseFilesCache.Remove(e.FullPath);

                if (LicenseCodesCache.ContainsKey(e.FullPath))
                    LicenseCodesCache.Remove(e.FullPath);
            }
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(OnChanged), "after lock", e.FullPath);
        }


        /// <summary>
        /// Evicts by the old path only; the new path has no entry until an Init loads it.
        /// </summary>
        private static void OnRenamed(object source, RenamedEventArgs e)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(OnRenamed), "before lock", e.FullPath);
            lock (sync)
            {
                if (LicenseFilesCache.ContainsKey(e.OldFullPath))
                    LicenseFilesCache.Remove(e.OldFullPath);

                if (LicenseCodesCache.ContainsKey(e.OldFullPath))
                    LicenseCodesCache.Remove(e.OldFullPath);
            }
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(OnRenamed), "after lock", e.FullPath);
        }

        /// <summary>
        /// Delegates resolution to the helper and ensures the target directory exists. The helper
        /// call sits outside the try, so its exceptions propagate, but a directory failure yields
        /// an empty string, which later makes File.Exists false.
        /// </summary>
        private string GetLicenseFilePath(string path)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "GetLicenseFilePath: " + path);
            string licenseFilePath = TzLicenseFileHelper.GetLicenseFilePath(path);
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(licenseFilePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(licenseFilePath));

                return licenseFilePath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Protection value checking method
        /// </summary>
        /// <param name="nodePath">Path to protection value</param>
        /// <returns>Operation result. Non-zero codes on error</returns>
        private TzProtectionError CheckProtectValue(string nodePath)
        {
            // The check runs inside GetCachedNodeValue, so it happens at most once per loaded
            // document and path. The stored value is a TzProtectionError, so this key must not
            // also be used for a string or int lookup, or the cast in GetCachedNodeValue fails.
            return GetCachedNodeValue(nodePath, node =>
            {
                TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "CheckProtectValue");

                if (node == null)
                    return TzProtectionError.errorNode;

                string _protect;

                try
                {
                    // A missing protect attribute makes GetNamedItem return null, and the
                    // resulting exception is caught and reported as errorNode.
                    _protect = node.Attributes.GetNamedItem("protect").Value;

                    // The node's InnerText is recomputed and compared by exact string equality
                    // with the stored attribute.
                    return CalculateProtectValue(node.InnerText) == _protect ? TzProtectionError.OK : TzProtectionError.errorCalculation;
                }
                catch
                {
                    return TzProtectionError.errorNode;
                }
            });
        }

        /// <summary>
        /// Hashes the ASCII bytes of the text with MD5 to 16 bytes, encrypts them with Rijndael
        /// using a 256-bit block in CBC mode with PKCS7 padding, and returns Base64. PKCS7 pads the
        /// 16-byte hash to one 32-byte block, so the output is always 32 bytes, or 44 Base64
        /// characters.
        /// </summary>
        private string CalculateProtectValue(string protectData)
        {

            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "CalculateProtectValue");

            string key1 = "PROTECT_KEY_PLACEHOLDER";
            string key2 = "PROTECT_IV_PLACEHOLDER";

            // ASCIIEncoding replaces each non-ASCII character with '?', so texts that differ only
            // in such characters produce the same value.
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] dataToEncrypt;

            using (MD5 md5Hash = MD5.Create())
            {
                dataToEncrypt = encoding.GetBytes(protectData);
                dataToEncrypt = md5Hash.ComputeHash(dataToEncrypt);
            }

            // The loops only extend the strings: each is padded with NUL characters to 32, giving
            // a 256-bit key and an IV as long as the 32-byte block.
            while (key1.Length < 32)
                key1 += "\0";

            while (key2.Length < 32)
                key2 += "\0";

            byte[] keyBytes = encoding.GetBytes(key1);
            byte[] ivBytes = encoding.GetBytes(key2);

            // RijndaelEngine(256) selects a 32-byte block size, which differs from AES's 16-byte
            // block, so results are not interchangeable with AES output.
            PaddedBufferedBlockCipher pc = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)), new Pkcs7Padding());

            ParametersWithIV iv = new ParametersWithIV(new KeyParameter(keyBytes), ivBytes, 0, 32);
            pc.Init(true, iv);

            // For the 16-byte hash GetOutputSize returns 32. ProcessBytes only buffers the partial
            // block and returns 0, and DoFinal writes the whole padded block.
            byte[] resultData = new byte[pc.GetOutputSize(dataToEncrypt.Length)];
            int done = pc.ProcessBytes(dataToEncrypt, resultData, 0);
            pc.DoFinal(resultData, done);

            return Convert.ToBase64String(resultData, 0, resultData.Length);
        }

        

        /// <summary>
        /// Получить лицензионный ключ из файла лицензии
        /// </summary>
        /// <param name="ASession">Security session</param>
        /// <returns>Лицензионный ключ</returns>
        public string GetLicenseCode(string ASession)
        {
            // Returns empty for a missing file before Init, so no session is opened and no cache
            // entry is made.
            if (!File.Exists(m_licenseFileName))
                return string.Empty;

            // If Init fails, m_licenseXML is an empty document, so GetLicenseKey finds no node and
            // returns an empty string.
            Init(ASession);
            string result = GetLicenseKey();
            // Done clears only the active flag and the stored protect result; the document and the
            // memoized values stay until the next Init.
            Done();
            return result;
        }

        public int Init()
        {
            // Uses the application security password as the session value.
            return Init(TzLicenseServer.ApplicationSecurityPassword);
        }

        /// <summary>
        /// Init LicenseManager library for working with specified license file
        /// </summary>
        /// <param name="ASession">Security session</param>
        /// <returns>Work result</returns>
        public int Init(string ASession)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(Init), "before lock",ASession);

            // Runs before taking the lock so values memoized from a previous document can't be
            // served for the new one.
            ResetXmlCacheValues ();
            lock (sync)
            {
                // Cache hit: no service session is opened and the cached text is re-parsed into a
                // fresh document. _licService keeps whatever an earlier call created.
                if (LicenseFilesCache.ContainsKey(m_licenseFileName))
                {
                    m_Session = ASession;
                    var licenseXml = LicenseFilesCache[m_licenseFileName];
                    m_licenseXML = new XmlDocument();
                    m_licenseXML.LoadXml(licenseXml);
                    m_isActive = true;

                    TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(Init), "after lock from cache", ASession);

                    return (int)TzLicenseOperationResult.OK;
                }
                else
                {
                    m_Session = ASession;
                    m_licenseXML = new XmlDocument();
                    m_isActive = false;

                    int res = (int)TzLicenseOperationResult.OK;
                    try
                    {
                        // The open can throw on a gate timeout; the finally below still runs the
                        // close.
                        res = LicenseOpenSession();
                        if (res != (int)TzLicenseOperationResult.OK)
                        {
                            ShowErrorMsg();
                            return res;
                        }

                        // res holds only the open result, so when LoadXml fails Init still returns
                        // OK while IsActive is false. Callers check IsActive.
                        m_isActive = res == (int)TzLicenseOperationResult.OK;
                        if (m_isActive)
                            m_isActive = LoadXml() == (int)TzLicenseOperationResult.OK;

                        if (m_isActive)
                        {
                            // Add cannot hit a duplicate key, because the ContainsKey check above
                            // and this insert run under the same lock.
                            LicenseFilesCache.Add(m_licenseFileName, m_licenseXML.OuterXml);
                            LicenseCodesCache.Add(m_licenseFileName, GetLicenseKey());
                        }
                    }
                    finally
                    {
                        // Closes the service session and releases the gate, even when the open
                        // failed or LoadXml threw.
                        LisenseCloseSession();
                    }

                    TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(Init), "after lock not from cache", ASession);
                    return res;
                }
            }
        }

        /// <summary>
        /// Завершение работы со сборкой
        /// </summary>
        /// <returns>Код завершения работы</returns>
        public int Done()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), nameof(Done));

            m_isActive = false;
            m_initProtectResult = TzLicenseProtectResult.OK;
            return (int)TzLicenseOperationResult.OK;
        }

        /// <summary>
        /// License contents get method
        /// </summary>
        public string LicenseXML
        {
            get
            {
                TzTypesSettings.Trace(nameof(TzServerLicenseInstance), nameof(LicenseXML));
                // Throws if Init never ran, because m_licenseXML is still null.
                return m_licenseXML.OuterXml ;
            }
        }

        /// <summary>
        /// Доступность прав на запуск
        /// </summary>
        public bool IsActive
        {
            get { return m_isActive; }
        }


        /// <summary>
        /// Asks the open service session for the license XML, passing the LICENSE_XML enum value as
        /// a string. _licService must come from LicenseOpenSession. Returns the service code on
        /// failure and -1 when the text is empty; malformed XML throws from LoadXml.
        /// </summary>
        private int LoadXml()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), nameof(LoadXml));

            string licFile = string.Empty;

            int res = (int)TzLicenseOperationResult.OK;
            m_fromXML = false;

            string version = ((int)TzLicenseQueryPropertyObject.LICENSE_XML).ToString();
            res = _licService.QueryProperty(ref version, ref licFile);

            if (res != (int)TzLicenseOperationResult.OK)
            {
                ShowErrorMsg();
            }
            else if (licFile != string.Empty)
            {
                // The import and registration methods reach here without Init, so memoized values
                // must be cleared before the document changes.
                ResetXmlCacheValues();
                m_licenseXML.LoadXml(licFile);
            }
            else
            {
                res = -1;
            }

            return res;
        }

        /// <summary>
        /// Компания, которой принадлежит лицензия
        /// </summary>
        public string Company
        {
            // Empty when the node is missing.
            get { return GetInstallationValue(companyPath); }
        }

        /// <summary>
        /// Имя пользователя с лицензией
        /// </summary>
        public string FirstName
        {
            get { return GetInstallationValue(firstnamePath); }
        }


        /// <summary>
        /// Фаимлия пользователя с лицензией
        /// </summary>
        public string Surname
        {
            get { return GetInstallationValue(surnamePath); }
        }

        /// <summary>
        /// Email пользователя с лицензией
        /// </summary>
        public string Email
        {
            get { return GetInstallationValue(emailPath); }
        }

        /// <summary>
        /// Срок действия лицензии
        /// </summary>
        public DateTime ExpirationDate
        {
            get
            {
                // A non-expireable license gets DateTime.MaxValue, so date comparisons never mark
                // it expired.
                if (!IsExpireable)
                    return DateTime.MaxValue;

                string licensExpirationDays = GetInstallationValue(licenseRentExpirationDays);

                if (!string.IsNullOrEmpty(licensExpirationDays))
                {
                    // The value must be a whole number, since long.Parse rejects fractions. It is
                    // read as an OLE Automation date, a count of days from the OA epoch.
                    return DateTime.FromOADate(long.Parse(licensExpirationDays));
                }

                // With no valid-through value, expiry falls back to the install date plus
                // demoDaysCount days.
                return ObbenixDataHelper.GetData().InstallDate.AddDays(demoDaysCount);
            }
        }

        /// <summary>
        /// Количество дней, оставшихся до окончания срока действия лицензии
        /// </summary>
        public int ExpireDays
        {
            // The difference is truncated to whole days and then 1 is added. Expiry today gives 0
            // + 1 = 1, and expiry yesterday gives -1 + 1 = 0.
            get { return (IsExpireable ? ExpirationDate.Subtract(DateTime.Today).Days : int.MaxValue) + 1; }
        }

        /// <summary>
        /// Признак окончания срока действия лицензии
        /// </summary>
        public bool IsExpired
        {
            get
            {
                // проверка случая бессрочки
                string licensExpirationDays = GetInstallationValue(licenseExpired);

                if (IsExpireable)
                {
                    // дата окончания - сегодняшний день
                    return string.IsNullOrEmpty(licensExpirationDays) || int.Parse(licensExpirationDays) != 1 ? ExpirationDate.Date < DateTime.Today : true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Лицензионный режим работы
        /// </summary>
        public TzLicenseStatus Status
        {
            get 
            {
                // Memoized until ResetXmlCacheValues. It is computed for minor version 0 with
                // checkExpired false, which keeps IsExpireable → Status → GetProtectResult from
                // reaching IsExpired and calling back into IsExpireable.
                if (!_statusCache.HasValue)
                {
                    _statusCache = GetLicenseStatus(TzLicenseServer.ApplicationVersionMajor, 0, false);
                }
                return _statusCache.Value;
            }
        }

        /// <summary>
        /// Действие с лицензией (продление, покупка новой) -рекомендация сервера
        /// </summary>
        /// <returns>Код действия</returns>
        public TzLicenseAction GetLicenseAction()
        {
            // Acts only for expireable licenses that are expired, are inside the renew window, are
            // of rental-reference type, or are not active. With AutoRenewDays 10, expiry in 5 days
            // gives 5 < 10 and triggers an action; with AutoRenewDays 0 that test fires only after
            // expiry.
            if (IsExpireable && (IsExpired || ExpirationDate.Date.Subtract(DateTime.Today).Days < AutoRenewDays || LicenseType == TzLicenseType.RENTAL_REFERENCE || Status == TzLicenseStatus.NotActive))
            {
                return IsAutoRenew ? TzLicenseAction.WAIT_AUTO_RENEW : TzLicenseAction.PURCHASE;
            }
            else
            {
                return TzLicenseAction.NONE;
            }
        }

        /// <summary>
        /// Признак автоматического продления лицензии
        /// </summary>
        public bool IsAutoRenew
        {
            // True only for an expireable license whose auto-renew value parses to 1; a missing
            // node gives false.
            get { return IsExpireable && !string.IsNullOrEmpty(GetTypeValue(autoRenewPath)) ? int.Parse(GetTypeValue(autoRenewPath)) == 1 : false; }
        }

        /// <summary>
        /// Срок запуска продления лицензии от даты окончания действия
        /// </summary>
        public int AutoRenewDays
        {
            // Days before expiry when renewal starts; 0 when the license isn't expireable or the
            // node is missing.
            get { return IsExpireable && !string.IsNullOrEmpty(GetTypeValue(autoRenewDaysPath)) ? int.Parse(GetTypeValue(autoRenewDaysPath)) : 0; }
        }

        /// <summary>
        /// License type getting method
        /// </summary>
        public TzLicenseType LicenseType
        {
            get
            {
                if (!_licenseTypeCache.HasValue)
                {
                    // A missing or empty id maps to RESERVED_UNKNOWN; any other value is parsed as
                    // an integer and cast, so a non-numeric id throws.
                    _licenseTypeCache = GetTypeValue(licenseTypePath) == string.Empty ? TzLicenseType.RESERVED_UNKNOWN : (TzLicenseType)int.Parse(GetTypeValue(licenseTypePath));
                }
                return _licenseTypeCache.Value;
            }
        }

        private bool IsExpireable
        {
            get
            {
                // A license with a known type is always expireable. An unknown-type license is
                // expireable only when its status is NotActive and forced demo is off.
                return LicenseType != TzLicenseType.RESERVED_UNKNOWN || (Status == TzLicenseStatus.NotActive && !m_isForcedDemo);
            }
        }

        /// <summary>
        /// Дата последнего изменения файла лицензии
        /// </summary>
        public DateTime FileDate
        {
            get
            {
                // When the file is missing, the current time is returned instead of a file date.
                return File.Exists(m_licenseFileName)? File.GetLastWriteTime(m_licenseFileName): DateTime.Now;
            }
        }

        public bool IsForcedDemo
        {
            get { return m_isForcedDemo; }
            set { m_isForcedDemo = value; }
        }

        /// <summary>
        /// Получить ошибку
        /// </summary>
        /// <returns>Текст ошибки</returns>
        public string GetLastErrorMsg()
        {
            return m_lastErrorMessage;
        }

        /// <summary>
        /// Waits up to 15 seconds for the static gate, then resets it so other instances block.
        /// This serializes service sessions across all instances. A timeout throws rather than
        /// returning a code, and a fresh LicenseService is created for every session.
        /// </summary>
        private int LicenseOpenSession()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "LicenseOpenSession");

            if (!locker.WaitOne(15000, false))
                throw new Exception("LicenseOpenSession timeout expired");
            locker.Reset();
            isLocked = true;
            
            _licService = new LicenseService();
            int res = _licService.OpenSession(ref m_Session, ref m_licenseFileName);

            if (res != (int)TzLicenseOperationResult.OK)
            {
                ShowErrorMsg();
            }

            return res;
        }

        /// <summary>
        /// The gate is set in finally so it is released even if CloseSession throws.
        /// </summary>
        private void LisenseCloseSession()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "LisenseCloseSession");
            try
            {
                if (_licService != null)
                    _licService.CloseSession();
            }
            finally
            {
                if (isLocked)
                    locker.Set();
            }
        }

        /// <summary>
        /// Evicts this file's static entries first, so no other instance can read stale XML while
        /// the service rewrites it. After a successful import the new XML is loaded into this
        /// instance, but the static caches stay empty until the next Init.
        /// </summary>
        public int LicenseImportData(ref string AData)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "LicenseImportData");
            try
            {
                lock (sync)
                {
                    if (LicenseFilesCache.ContainsKey(m_licenseFileName))
                        LicenseFilesCache.Remove(m_licenseFileName);
                    if (LicenseCodesCache.ContainsKey(m_licenseFileName))
                        LicenseCodesCache.Remove(m_licenseFileName);
                }

                int res = (int)TzLicenseOperationResult.OK;

                res = LicenseOpenSession();

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                    return res;
                }

                // The data is passed by ref, so the service may rewrite the caller's string.
                res = _licService.ImportData(ref AData);

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                }
                else
                    res = LoadXml();

                return res;
            }
            finally
            {
                LisenseCloseSession();
            }
        }

        /// <summary>
        /// License update with emergency code
        /// </summary>
        /// <param name="emergencyCode">Emergency code for installation</param>
        /// <returns>Non-zero value on error</returns>
        public int LicenseImportEmergencyCode(ref string emergencyCode)
        {
            // Same evict, open, apply and reload sequence as LicenseImportData, applied to an
            // emergency code.
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "LicenseImportEmergencyCode");
            try
            {
                lock (sync)
                {
                    if (LicenseFilesCache.ContainsKey(m_licenseFileName))
                        LicenseFilesCache.Remove(m_licenseFileName);
                    if (LicenseCodesCache.ContainsKey(m_licenseFileName))
                        LicenseCodesCache.Remove(m_licenseFileName);
                }

                int res = (int)TzLicenseOperationResult.OK;

                res = LicenseOpenSession();

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                    return res;
                }

                res = _licService.ImportEmergencyCode(ref emergencyCode);

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                }
                else
                    res = LoadXml();

                return res;
            }
            finally
            {
                LisenseCloseSession();
            }
        }

        public int LicenseRegisterMobileAccess(ref string computername, ref string installationCode)
        {
            // Same evict, open, apply and reload sequence, registering a mobile device with its
            // computer name and installation code.
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "LicenseRegisterMobileAccess");
            try
            {
                lock (sync)
                {
                    if (LicenseFilesCache.ContainsKey(m_licenseFileName))
                        LicenseFilesCache.Remove(m_licenseFileName);
                    if (LicenseCodesCache.ContainsKey(m_licenseFileName))
                        LicenseCodesCache.Remove(m_licenseFileName);
                }

                int res = (int)TzLicenseOperationResult.OK;

                res = LicenseOpenSession();

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                    return res;
                }

                res = _licService.RegisterMobileAccess(ref computername, ref installationCode);

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                }
                else
                    res = LoadXml();

                return res;
            }
            finally
            {
                LisenseCloseSession();
            }
        }

        public int LicenseUnregisterMobileAccess(ref string computername, ref string installationCode)
        {
            // Same sequence as registration; res is declared outside the try so it can be returned
            // after the finally.
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "LicenseUnregisterMobileAccess");
            int res = (int)TzLicenseOperationResult.OK;
            try
            {
                lock (sync)
                {
                    if (LicenseFilesCache.ContainsKey(m_licenseFileName))
                        LicenseFilesCache.Remove(m_licenseFileName);
                    if (LicenseCodesCache.ContainsKey(m_licenseFileName))
                        LicenseCodesCache.Remove(m_licenseFileName);
                }

                res = LicenseOpenSession();

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                    return res;
                }

                res = _licService.UnregisterMobileAccess(ref computername, ref installationCode);

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    ShowErrorMsg();
                    return res;
                }
                else
                    res = LoadXml();
            }
            finally
            {
                LisenseCloseSession();
            }
            return res;
        }

        /// <summary>
        /// XML path value gettings method
        /// </summary>
        /// <param name="paths">Node path parts</param>
        /// <returns>Operation result</returns>
        private string GetXMLValue(params string[] paths)
        {
            // Joins the parts with "/" and memoizes the node's InnerXml, so child markup is
            // included. A missing node gives an empty string.
            return GetCachedNodeValue(string.Join("/", paths), x => x?.InnerXml ?? string.Empty);
        }

        private T GetCachedNodeValue<T>(string path, Func<XmlNode, T> getNodeValue)
        {
            // Per-instance memo keyed by XPath. ConcurrentDictionary may run the factory more than
            // once under concurrent calls but keeps a single value. The keys ignore case, so paths
            // that differ only in case share one entry.
            return (T)_dictCache.GetOrAdd(path, x =>
            {
                TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(GetCachedNodeValue), path);
                return getNodeValue(m_licenseXML.SelectSingleNode(path));
            });
        }



        /// <summary>
        /// Installation current value getting method
        /// </summary>
        /// <param name="path">Node path</param>
        /// <returns>Operation result</returns>
        public string GetInstallationValue(string path)
        {
            return GetXMLValue(installationPath, path);
        }

        /// <summary>
        /// License type value getting method
        /// </summary>
        /// <param name="path">Node path</param>
        /// <returns>Operation result</returns>
        public string GetTypeValue(string path)
        {
            return GetXMLValue(typePath, path);
        }

        public string GetLicenseKey()
        {
            // Reads "/license/installation/licensekey", the value stored in LicenseCodesCache.
            return this.GetInstallationValue("licensekey");
        }

        /// <summary>
        /// License status value getting method
        /// </summary>
        /// <param name="path">Node path</param>
        /// <returns>Operation result</returns>
        public string GetStatusValue(string path)
        {
            // Section "/license/status", also home of the emergency-mode and validinstallation
            // values.
            return GetXMLValue(statusPath, path);
        }

        /// <summary>
        /// Значение из блока "license/network"
        /// </summary>
        /// <param name="path">Node path</param>
        /// <returns>Operation result</returns>
        public string GetRoleValue(string path)
        {
            return GetXMLValue(licenseRolePath, path);
        }

        /// <summary>
        /// Memoized with checkExpired true. The memo isn't keyed by version, so later calls with
        /// other versions get the first result until ResetXmlCacheValues runs.
        /// </summary>
        public TzLicenseStatus GetLicenseStatus(int versionMajor, int versionMinor)
        {
            if (!_statusCacheWithExpiration.HasValue)
            {
                _statusCacheWithExpiration = GetLicenseStatus(versionMajor, versionMinor, true);
            }
            return _statusCacheWithExpiration.Value;
        }

        /// <summary>
        /// Without an installation section the stored result becomes OpenError. Otherwise
        /// GetProtectResult decides, and OK counts as Active only when validinstallation is "1".
        /// Either path can then fall into emergency handling; the stored result is left in
        /// m_initProtectResult for later GetProtectResult calls.
        /// </summary>
        public TzLicenseStatus GetLicenseStatus(int versionMajor, int versionMinor, bool checkExpired)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "GetLicenseStatus");

            TzLicenseStatus result = TzLicenseStatus.NotActive;

            if (!IsActive) 
                return result;

            if (HasLicenseData)
            {
                m_initProtectResult = GetProtectResult(versionMajor, versionMinor, checkExpired);

                if (m_initProtectResult == TzLicenseProtectResult.ClientDisable)
                {
                    // A mobile-client license returns at once, skipping the emergency-mode
                    // fallback below.
                    return TzLicenseStatus.NotActive;
                }
                else if (m_initProtectResult == TzLicenseProtectResult.OK && GetStatusValue("validinstallation") == "1")
                {
                    result = TzLicenseStatus.Active;
                }
                else if (m_initProtectResult == TzLicenseProtectResult.OK)
                {
                    m_initProtectResult = TzLicenseProtectResult.NoInstallationData;
                }
            }
            else
            {
                m_initProtectResult = TzLicenseProtectResult.OpenError;
            }

            // Emergency mode is considered only for OpenError, whether from a missing installation
            // section or from GetProtectResult, and only when the emergency active flag is "1".
            if (m_initProtectResult == TzLicenseProtectResult.OpenError && GetStatusValue(emergencyActive) == "1")
            {
                // The till value is an OLE Automation date compared by calendar day, so a till
                // date equal to today still grants Emergency. A non-numeric value throws.
                if (DateTime.FromOADate(double.Parse(GetStatusValue(emergencyTillValue))).Date >= DateTime.Now.Date)
                {
                    m_initProtectResult = TzLicenseProtectResult.OK;
                    result = TzLicenseStatus.Emergency;
                }
                else
                {
                    m_initProtectResult = TzLicenseProtectResult.EmergencyExpired;
                    result = TzLicenseStatus.NotActive;
                }
            }
            return result;
        }

        private bool HasLicenseData
        { 
            get
            {
                // True when the document has a /license/installation node; m_licenseXML must
                // already be loaded.
                return m_licenseXML.SelectSingleNode(installationPath) != null; 
            }
        }

        public TzLicenseProtectResult GetProtectResult(int versionMajor, int versionMinor)
        {
            // Checks expiry by default.
            return GetProtectResult(versionMajor, versionMinor, true);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure wins: inactive instance, a previously
        /// stored failure, the protect attributes, the mobile-client role, the validinstallation
        /// flag, the device count, the module licenses, and finally expiry.
        /// </summary>
        public TzLicenseProtectResult GetProtectResult(int versionMajor, int versionMinor, bool checkExpired)
        {
            if (!IsActive)
                return TzLicenseProtectResult.OpenError;

            if (m_initProtectResult != TzLicenseProtectResult.OK)
                return m_initProtectResult;

            if (!m_fromXML)
            {
                if (CheckProtectValue(installationPath) != TzProtectionError.OK)
                    return TzLicenseProtectResult.WrongInstallation;
                if (CheckProtectValue("/license/productgroups") != TzProtectionError.OK)
                    return TzLicenseProtectResult.WrongProduct;
            }

            if (GetLicenseRole() == TzLicenseRole.MobileClientLicense)
            {
                return TzLicenseProtectResult.ClientDisable;
            }

            if (GetStatusValue("validinstallation") != "1")
                return TzLicenseProtectResult.NoInstallationData;

            // If UserLicenseCode has a licensecount of 3 and DefaultUserCount were 2, the limit is
            // 5, so six mobile client rows give DevicesExceeded.
            if (GetUserCount(versionMajor, versionMinor) < GetMobileClientsList().Rows.Count)
            {
                return TzLicenseProtectResult.DevicesExceeded;
            }

            // OpenError is returned only when neither module code has a licensed version at or
            // above the requested version.
            if (QueryLicense("1000", versionMajor, versionMinor) == 0 && QueryLicense("1900", versionMajor, versionMinor) == 0)
                return TzLicenseProtectResult.OpenError;
            if (checkExpired && IsExpired)
                return TzLicenseProtectResult.ExpiredLicense;

            return TzLicenseProtectResult.OK;
        }

        /// <summary>
        /// Relative to the status section, read through GetStatusValue.
        /// </summary>
        private static string emergencyActive = "emergencymode/active";
        private static string emergencyTillValue = "emergencymode/till";

        /// <summary>
        /// Fills m_lastErrorMessage from the service's last exception, or with a fixed text when no
        /// service exists or the query fails. A message box appears only in debug mode, so in
        /// normal runs the text is reachable only through GetLastErrorMsg.
        /// </summary>
        public void ShowErrorMsg()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "ShowErrorMsg");

            m_lastErrorMessage = string.Empty;

            if (_licService == null)
            {
                m_lastErrorMessage = "License proxy manager not inited";
            }
            else
            {
                int helpCnx = 0;
                int res = _licService.GetLastException(ref m_lastErrorMessage, ref helpCnx);

                if (res != (int)TzLicenseOperationResult.OK)
                {
                    m_lastErrorMessage = $"Can't get last exception. Result {res}. HelpCnx: {helpCnx}";
                }
            }

            if (TzTypesSettings.isDebugMode)
                MessageBox.Show(m_lastErrorMessage);
        }

        /// <summary>
        /// License availability checking method
        /// </summary>
        /// <param name="code">Module license code</param> 
        /// <returns>Operation result</returns>
        public int QueryLicense(string code, int versionMajor, int versionMinor)
        {
            if (IsDemo)
                return 0;

            // Selects versions of the module whose nr child equals the code, with major and minor
            // attributes at least the requested values. For code "1000", major 5 and minor 0 this
            // gives .../module[nr="1000"]/versions/version[@major>="5" and @minor>="0"].
            string path = "/license/productgroups/productgroup/products/product/modules/module[nr=\"" + code + "\"]/versions/version[@major>=\"" + versionMajor.ToString() + "\" and @minor>=\"" + versionMinor.ToString() + "\"]";
            
            // Returns licensecount from the first matching version, or 0 when none matches. The
            // value is memoized per path, and a matching version without licensecount throws.
            return GetCachedNodeValue(path, x => x == null ? 0 : int.Parse(x.Attributes["licensecount"].Value));
        }

        /// <summary>
        /// Получает защитный код для расчёта на сервере номера документа
        /// </summary>
        /// <returns>Значение атрибута "protectioncode" блока "license/installation"</returns>
        public string QueryProtectCode()
        {
            if (IsDemo)
                return string.Empty; // защитный код пустой в том и только том случае, когда это DEMO-режим.

            // Read through GetXMLValue, so the result is the element content of protectioncode,
            // memoized like other paths.
            return GetXMLValue("/license/installation/protectioncode"); 
        }

        /// <summary>
        /// Переустановка файла лицензии
        /// </summary>
        /// <param name="licenseXML">Xml-представление лицензии</param>
        /// <returns>Код операции: 0 - успех</returns>
        public int ImportXMLLicense(string licenseXML)
        { 
            // The string is passed by value into this wrapper, so rewrites through ref reach only
            // the local copy.
            return this.LicenseImportData(ref licenseXML);
        }

        /// <summary>
        /// Импорт кода аварийной лицензии
        /// </summary>
        /// <param name="emergencyCode">Код аварийной лицензии</param>
        /// <returns>Код операции: 0 - успех</returns>
        public int ImportEmergency(string emergencyCode)
        {
            return this.LicenseImportEmergencyCode(ref emergencyCode);
        }

        /// <summary>
        /// Получить код текущей установки
        /// </summary>
        /// <returns>Код установки</returns>
        public string GetCurrentInstallationCode()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance), "GetCurrentInstallationCode");
            // Reads "/license/status/currentinstallationcode".
            return this.GetStatusValue(installationCodePath);
        }

        /// <summary>
        /// Получить количество пользователей согласно лицензии
        /// </summary>
        /// <param name="versionMajor">Major версия</param>
        /// <param name="versionMinor">Minor версия</param>
        /// <returns>Количество пользователей</returns>
        public int GetUserCount(int versionMajor, int versionMinor)
        {
            // Licensed user count for the version plus the fixed DefaultUserCount;
            // GetProtectResult compares it with the mobile client rows.
            return QueryLicense(TzUserAccountLicenseItem.UserLicenseCode, versionMajor, versionMinor) + TzUserAccountLicenseItem.DefaultUserCount;
        }

        /// <summary>
        /// Must run whenever m_licenseXML is replaced; Init and LoadXml call it before loading.
        /// </summary>
        private void ResetXmlCacheValues()
        {
            _statusCache = null;
            _statusCacheWithExpiration = null;
            _licenseTypeCache = null;
            _dictCache.Clear();
        }

        public int AddMobilityDevice(string deviceName, string installCode)
        {
            // Arguments are local copies, so the caller's strings are not changed by the ref call.
            return this.LicenseRegisterMobileAccess(ref deviceName, ref installCode);
        }

        public int RemoveMobilityDevice(string deviceName, string installCode)
        {
            return this.LicenseUnregisterMobileAccess(ref deviceName, ref installCode);
        }

        /// <summary>
        /// Boxed values of mixed types (string, int and TzProtectionError) share this store;
        /// GetCachedNodeValue casts them back to the caller's type.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _dictCache = new ConcurrentDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private TzLicenseStatus? _statusCache;
        private TzLicenseStatus? _statusCacheWithExpiration;
        private TzLicenseType? _licenseTypeCache;

        public TzLicenseRole GetLicenseRole()
        {
            // Only a mobileclient status value of exactly "1" makes this a mobile-client license.
            if (GetStatusValue("mobileclient") == "1")
                return TzLicenseRole.MobileClientLicense;
            else
                return TzLicenseRole.NonMobileLicense;
        }

        /// <summary>
        /// Builds a table from the children of the mobile clients node. Each child is read by
        /// position, not by name: the first child's text becomes the computer name and the last
        /// child's text the installation code. Children missing either are skipped, and the result
        /// isn't memoized.
        /// </summary>
        public DataTable GetMobileClientsList()
        {
            DataTable dt = new DataTable("MobileClients");
            dt.Columns.Add("computername", typeof(string));
            dt.Columns.Add("installationcode", typeof(string));

            XmlNode mobileClientsNode = m_licenseXML.SelectSingleNode(mobileLicensePath);
            if (mobileClientsNode != null && mobileClientsNode.HasChildNodes)
            {
                foreach (XmlNode mobileClientNode in mobileClientsNode.ChildNodes)
                {
                    DataRow row = dt.NewRow();
                    if (mobileClientNode.FirstChild != null && mobileClientNode.FirstChild.FirstChild != null  &&
                        mobileClientNode.LastChild != null && mobileClientNode.LastChild.FirstChild != null)
                    {
                        row["computername"] = mobileClientNode.FirstChild.FirstChild.Value;
                        row["installationcode"] = mobileClientNode.LastChild.FirstChild.Value;
                        dt.Rows.Add(row);
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Clears the shared caches for every file, so each instance's next Init reloads through
        /// the service. Per-instance memos are not touched.
        /// </summary>
        public static void ResetCache()
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(ResetCache), "before lock");
            lock (sync)
            {
                LicenseFilesCache.Clear();
                LicenseCodesCache.Clear();
            }

            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(ResetCache), "after lock");
        }

        /// <summary>
        /// Returns the cached key, or null rather than empty when the path hasn't been loaded; the
        /// lookup needs the exact path text used by Init.
        /// </summary>
        public static string GetLicenseCodeByPath(string filePath)
        {
            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(GetLicenseCodeByPath), "before lock", filePath);
            lock (sync)
            {
                if (LicenseCodesCache.ContainsKey(filePath))
                    return LicenseCodesCache[filePath];
            }

            TzTypesSettings.Trace(nameof(TzServerLicenseInstance) + "." + nameof(GetLicenseCodeByPath), "after lock", filePath);
            return null;
        }

        /// <summary>
        /// Results of CheckProtectValue: the node or attribute could not be read (errorNode), or
        /// the recomputed value did not match (errorCalculation).
        /// </summary>
        private enum TzProtectionError
        {
            OK = 0,
            errorNode = 1,
            errorCalculation = 2,
        }
    }
}
