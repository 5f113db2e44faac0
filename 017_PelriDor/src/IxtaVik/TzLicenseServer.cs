/*
 * Keeps one shared license instance for the application and copies its status, protection result,
 * owner data and per-item licensing onto license objects. The static constructor may replace the
 * license server URL from the registry, then calls Initialize to create and start the shared
 * instance. InitLicense reads either that shared instance or a temporary one opened from a given
 * file, and releases the temporary one when it is done. Reset rebuilds all of this under a lock.
 * Separate helpers build an XML-style contact block and write a license file received in a
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Text;
using Microsoft.Win32;
namespace IxtaVik
{
	public static class TzLicenseServer
	{
		private const string titel = "Obbenix";
		private const string currentversion = "1.0";
		private const string registrypath = @"HKEY_CURRENT_USER/Software/Obbenix Software/Licence";

		/// <summary>
		/// Months allowed between updates of the mobile license file before CheckMobileFile marks
		/// it expired.
		/// </summary>
		private const int reqMobileSyncPeriod = 3;
		/// <summary>
		/// Holds only the result of Init from Initialize; it stays 0 when the shared instance was
		/// already active.
		/// </summary>
		public static int LastErrorCode { get; private set; } = 0;
		private static TzServerLicenseInstance m_instance;
		private static List<TzLicenseInstance> m_allInstances;
		public static int ApplicationVersionMajor = new Version("12.0").Major;
		public const int ApplicationVersionMinor = 0;
		private static string licenseServerUrl = "https://license.vendor.example";
		private static string ApplicationSecurityKey = "YOUR_APPLICATION_SECURITY_KEY";
		private static string ApplicationServerID = "YOUR_SERVER_ID";
		/// <summary>
		/// Static field initializers run in textual order, so the key and server ID above are
		/// already set when they are joined here.
		/// </summary>
		public static string ApplicationSecurityPassword = ApplicationSecurityKey + ApplicationServerID;
		/// <summary>
		/// Lock object used only by Reset.
		/// </summary>
		private static object syncInstance = new object();

		static TzLicenseServer()
		{
			TzTypesSettings.Trace("TzLicenseServer", "static .ctor");
			// Reads the 32-bit registry view under LocalMachine; when the key or value is missing,
			// the default URL above is kept.
			using (RegistryKey regServer = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"Software\Obbenix Software\Obbenix"))
			{
				if (regServer != null)
				{
					licenseServerUrl = regServer.GetValue("LicenseServer", licenseServerUrl).ToString();
				}
			}

			// Exceptions from Initialize are logged, not rethrown; if the instance was never
			// assigned, LicenseInstance later throws "not initialized".
			try
			{
				TzTypesSettings.Trace("TzLicenseServer.ctor", "Initializing...");
				Initialize();
				TzTypesSettings.Trace("TzLicenseServer.ctor", "Initialized");
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogException("TzLicenseServer.Task", ex);
			}
		}

		/// <summary>
		/// Creates the shared instance for an empty file name and calls Init only when it is not
		/// already active.
		/// </summary>
		private static void Initialize()
		{
			m_instance = new TzServerLicenseInstance(string.Empty);
			if (!m_instance.IsActive)
			{
				LastErrorCode = m_instance.Init(ApplicationSecurityPassword);
			}
		}

		public static TzLicenseStatus Status
		{
			get
			{
				return LicenseInstance.GetLicenseStatus(ApplicationVersionMajor, ApplicationVersionMinor);
			}
		}

		public static TzServerLicenseInstance LicenseInstance
		{
			get
			{
				if (m_instance == null)
				{
					throw new Exception("TzLicenseServer not initialized");
				}
				return m_instance;
			}
		}

		public static IEnumerable<TzLicenseInstance> AllInstances { get { return m_allInstances; } }

		/// <summary>
		/// Checks the status of the shared instance, not the one passed in: under S_NORMAL or
		/// S_DEMO every code returns 1 without a query; otherwise the passed instance is queried.
		/// </summary>
		internal static int GetLicense(TzServerLicenseInstance licenseInstance, string code)
		{
			TzLicenseStatus status = LicenseInstance.GetLicenseStatus(ApplicationVersionMajor, ApplicationVersionMinor);
			if (status == TzLicenseStatus.S_NORMAL || status == TzLicenseStatus.S_DEMO)
			{
				return 1;
			}
			return licenseInstance.QueryLicense(code, ApplicationVersionMajor, ApplicationVersionMinor);
		}

		/// <summary>
		/// Uses the same shared-status test as GetLicense and returns an empty protect code under
		/// S_NORMAL or S_DEMO.
		/// </summary>
		internal static string GetProtectCode(TzServerLicenseInstance licenseInstance)
		{
			TzLicenseStatus status = LicenseInstance.GetLicenseStatus(ApplicationVersionMajor, ApplicationVersionMinor);
			if (status == TzLicenseStatus.S_NORMAL || status == TzLicenseStatus.S_DEMO)
			{
				return string.Empty;
			}
			return licenseInstance.QueryProtectCode();
		}

		internal static bool IsLicensed(TzServerLicenseInstance licenseInstance, string code)
		{
			// Any positive result from GetLicense counts as licensed.
			return GetLicense(licenseInstance, code) > 0;
		}

		public static void InitLicense(TzLicenseInstance license, string licenseFileName = null)
		{
			TzServerLicenseInstance instance;
			// A null or empty file name uses the shared instance; any other name opens a temporary
			// instance that is released at the end.
			if (string.IsNullOrEmpty(licenseFileName))
			{
				instance = LicenseInstance;
			}
			else
			{
				instance = new TzServerLicenseInstance(licenseFileName);
				instance.Init(ApplicationSecurityPassword);
			}
			license.Status = instance.GetLicenseStatus(ApplicationVersionMajor, ApplicationVersionMinor);
			license.ProtectResult = instance.GetProtectResult(ApplicationVersionMajor, ApplicationVersionMinor);
			license.LicenseRole = instance.GetLicenseRole();
			license.NativeInstallCode = license.InstallCode = instance.GetCurrentInstallationCode();
			// A blank or whitespace-only company falls back to the person's name, for example
			// FirstName "Ann" and Surname "Lee" give "Ann Lee".
			string company = instance.Company.Trim();
			license.Company = (company == string.Empty ? instance.FirstName + " " + instance.Surname : company);
			license.LicenseDate = instance.FileDate;
			license.ExpirationDate = instance.ExpirationDate;
			license.ExpireDays = instance.ExpireDays;
			license.IsExpired = instance.IsExpired;
			license.LicenseCode = instance.GetLicenseKey();
			license.IsForcedDemo = instance.IsForcedDemo;
			license.Email = instance.Email;
			license.LicenseType = instance.LicenseType;
			license.LicenseAction = instance.GetLicenseAction();

			// This runs after ProtectResult is assigned above, so an expired mobile file can
			// overwrite that result.
			if (license.LicenseRole == TzLicenseRole.MOBILE)
			{
				CheckMobileFile(license);
			}

			foreach (ITzServerLicenseItem item in license.AllLicenseItems.Values)
			{
				// Items with an empty Code skip the direct check and rely on their header codes
				// alone.
				if (item.Code != string.Empty)
				{
					((ITzLicenseItem)item).Licensed = IsLicensed(instance, item.Code);
					item.ProtectCode = GetProtectCode(instance);
					if (item.IsRestrictionLicense)
					{
						item.SetRestriction(item.Code, GetLicense(instance, item.Code));
					}
				}
				if (item.LicenseHeaders != null)
				{
					// Items that are not parent-code driven are reset, then Licensed is rewritten
					// for each header, so the last header checked decides the value.
					if (!item.IsParentCodeDriven)
					{
						item.Reset();
					}
					foreach (string code in item.LicenseHeaders)
					{
						if (!item.IsParentCodeDriven)
						{
							((ITzLicenseItem)item).Licensed = IsLicensed(instance, code);
						}
						if (item.IsRestrictionLicense)
						{
							item.SetRestriction(code, GetLicense(instance, code));
						}
						// Standalone items stop at the first licensed header, which leaves
						// Licensed true for items that are not parent-code driven.
						if (item.IsStandaloneCode && IsLicensed(instance, code))
						{
							break;
						}
					}
				}
			}
			if (!string.IsNullOrEmpty(licenseFileName))
			{
				instance.Done();
			}
		}

		public static string GetErrorMessage()
		{
			return LicenseInstance.GetLastErrorMsg();
		}

		public static int ImportEmergency(string emergencyCode)
		{
			return LicenseInstance.ImportEmergency(emergencyCode);
		}

		/// <summary>
		/// Order matters: the cache is cleared and the old instance released before a new one is
		/// created, and the manager is reset before licenses are rebuilt from it.
		/// </summary>
		public static void Reset(string defaultUser = null)
		{
			TzTypesSettings.Trace("TzLicenseServer", "Reset");
			lock (syncInstance)
			{
				TzServerLicenseInstance.ResetCache();
				if (m_instance != null && m_instance.IsActive)
				{
					m_instance.Done();
				}
				Initialize();
				TzLicenseManager.Reset();
				InitLicenses();
				if (!string.IsNullOrEmpty(defaultUser))
				{
					// The default user is registered only after the licenses are rebuilt.
					TzLicenseManager.RegisterUserLicense(defaultUser, "");
				}
			}
		}

		/// <summary>
		/// Builds the block line by line; the contact texts are localized, each with a built-in
		/// default, and the license server URL is the one possibly read from the registry.
		/// </summary>
		public static string GetConnectionString()
		{
			StringBuilder connection = new StringBuilder(string.Empty);
			connection.AppendLine("<connection>");
			connection.AppendLine("<program>");
			connection.AppendLine($"<titel>{titel}</titel>");
			connection.AppendLine($"<currentversion>{currentversion}</currentversion>");
			connection.AppendLine($"<registrypath>{registrypath}</registrypath>");
			connection.AppendLine("</program>");
			string manufacturerName = TzLocalization.CreateText(286767, "Example Vendor Ltd");
			string manufacturerPhone = TzLocalization.CreateText(286768, "000 / 000 00 00");
			string manufacturerMail = TzLocalization.CreateText(286769, "info@vendor.example");
			string manufacturerUrl = TzLocalization.CreateText(286770, "www.vendor.example");
			string licenseServerPhone = TzLocalization.CreateText(286771, "000 / 000 00 00");
			string licenseServerMail = TzLocalization.CreateText(286772, "info@vendor.example");
			connection.AppendLine($"<manufacturer>");
			connection.AppendLine($"<name>{manufacturerName}</name>");
			connection.AppendLine($"<phone>Telefon: {manufacturerPhone}</phone>");
			connection.AppendLine($"<mail>{manufacturerMail}</mail>");
			connection.AppendLine($"<url>{manufacturerUrl}</url>");
			connection.AppendLine($"</manufacturer>");
			connection.AppendLine($"<licenseserver>");
			connection.AppendLine($"<url>{licenseServerUrl}</url>");
			connection.AppendLine($"<mail>{licenseServerMail}</mail>");
			connection.AppendLine($"<phone>Telefon: {licenseServerPhone}</phone>");
			connection.AppendLine($"</licenseserver>");
			connection.AppendLine($"</connection>");
			return connection.ToString();
		}

		/// <summary>
		/// The deadline is the file's last-write date plus reqMobileSyncPeriod months: a file
		/// written on 10 January checked on 1 March gives 10 April and 40 days left. On or after 10
		/// April the days are 0 or less and the result becomes E_MOBILELC_EXPIRED. A missing file
		/// changes nothing.
		/// </summary>
		private static void CheckMobileFile(TzLicenseInstance instance)
		{
			string licFile = Path.Combine(TzTypesSettings.GetCommonAppDirectory(null), "license.lic");
			if (File.Exists(licFile))
			{
				FileInfo mobileFile = new FileInfo(licFile);
				DateTime mobileDate = mobileFile.LastWriteTime.Date;
				instance.MobilityExpieredDays = (mobileDate.AddMonths(reqMobileSyncPeriod).Date - DateTime.Now.Date).Days;
				if (mobileDate.AddMonths(reqMobileSyncPeriod).Date <= DateTime.Now.Date)
				{
					instance.ProtectResult = TzLicenseProtectResult.E_MOBILELC_EXPIRED;
				}
			}
		}

		private static void InitLicenses()
		{
			// Stores the company licenses for an empty key, then fills the manager's license from
			// the shared instance because string.Empty selects it.
			m_allInstances = TzLicenseManager.GetCompanyLicenses(string.Empty);
			InitLicense(TzLicenseManager.LicenseInstance, string.Empty);
		}

		public static void SaveLicenseFile(DataSet ds)
		{
			// Only the first row's fileText is used; a missing table, a missing column or no rows
			// leaves the existing file as it is.
			if (ds.Tables.Contains("LicenseFile"))
			{
				DataTable t = ds.Tables["LicenseFile"];
				if (t.Columns.Contains("fileText") && t.Rows.Count > 0)
				{
					WriteFile(TzTypesSettings.LicFilePath, t.Rows[0]["fileText"].ToString());
				}
			}
		}

		private static void WriteFile(string filePath, string fileText)
		{
			// Empty text leaves any existing file untouched; otherwise the file is replaced and
			// written as ASCII, so characters outside ASCII are written as '?'.
			if (fileText != string.Empty)
			{
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}
				using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.ASCII))
				{
					writer.Write(fileText);
				}
			}
		}
	}
}
