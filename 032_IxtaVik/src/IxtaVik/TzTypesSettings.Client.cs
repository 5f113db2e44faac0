using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Obbenix.Fa.Legacy.Types.Shared.Services;

namespace IxtaVik
{
    /// <summary>
    /// What the window side and the licence client read: the licence files, the help topic, the
    /// focus of text boxes, the certificate store and tracing.
    /// </summary>
    public static partial class TzTypesSettings
    {
        /// <summary>The help topic of a window that names none of its own.</summary>
        public static TzHelpTopic HelpTopic { get; set; }

        /// <summary>Splits the two bounds of a range in a grid's filter text ("1-9", "01.01.2025-31.03.2025").</summary>
        public const char SeparatorFilterFromTo = '-';

        /// <summary>Set while a text box has the focus.</summary>
        public static bool isTextBoxFocused { get; set; }

        /// <summary>The folder the machine-wide files (licence files among them) are kept in, or a folder of that name in it.</summary>
        public static string GetCommonAppDirectory(string name = null)
        {
            return string.IsNullOrEmpty(name) ? DataDirectory : Path.Combine(DataDirectory, name);
        }

        /// <summary>The licence file of the installation.</summary>
        public static string LicFilePath => Path.Combine(GetCommonAppDirectory(null), "license.lic");

        /// <summary>The vendor's native licence library, which the licence client loads.</summary>
        public static string LicDllPath => Path.Combine(AppPath, "License.dll");

        /// <summary>A folder under the product's temporary folder.</summary>
        public static string GetTempDirectory() => GetTempDirectory(true, null);

        /// <summary>The certificates of that thumbprint in the store (valid or not).</summary>
        public static X509Certificate2Collection FindCertificate(string thumbprint, StoreName name, StoreLocation location)
        {
            var store = new X509Store(name, location);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return string.IsNullOrEmpty(thumbprint) ? new X509Certificate2Collection() : store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>The localization language the client shows its texts in (a LocLanguage id).</summary>
        public static int LocalizationID { get; set; } = 1;

        /// <summary>The language code the client loads its texts for.</summary>
        public static string Language { get; set; } = "en";

        /// <summary>The version of the login data a client sends ("1.0"), and the least the server takes.</summary>
        public static TzVersion LoginVersion { get; set; } = new TzVersion("1.0");

        /// <summary>The product and its version as the logs name them.</summary>
        public static string FullProductVersion => ProductCode + " " + ProductVersion;

        /// <summary>Seconds a client waits for the connection to the server.</summary>
        public static int NetConnectTimeout { get; set; } = 15;

        /// <summary>Seconds a client goes on trying to reconnect on its own after a drop.</summary>
        public static int NetAutoReconnectTimeout { get; set; } = 60;

        /// <summary>Seconds between a client's reconnect attempts once the user waits for it.</summary>
        public static int NetWaitReconnectTimeout { get; set; } = 5;

        private static NullEventHandler onDebugModeChanged;
        private static bool debugMode;

        /// <summary>Whether debug information is shown; switching it raises OnDebugModeChanged.</summary>
        public static bool isDebugMode
        {
            get { return debugMode; }
            set
            {
                if (debugMode != value)
                {
                    debugMode = value;
                    onDebugModeChanged?.Invoke();
                }
            }
        }

        /// <summary>Raised when the debug mode is switched.</summary>
        public static event NullEventHandler OnDebugModeChanged
        {
            add { onDebugModeChanged += value; }
            remove { onDebugModeChanged -= value; }
        }

        /// <summary>"address:port" of a server.</summary>
        public static string GetServerAddress(string serverIP, int port) => GetFullServerAddress(serverIP, (ushort)port);

        /// <summary>The user's application data folder of the product (the machine-wide one when common is set), or a folder of that name in it; created if missing.</summary>
        public static string GetAppDataDirectory(string name = null, bool? common = null)
        {
            string dir = common == true ? DataDirectory : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obbenix");
            if (!string.IsNullOrEmpty(name))
                dir = Path.Combine(dir, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes a log line when the log level reaches logLevel; skipFrames names the caller's frames the line skips.</summary>
        public static void LogMessage(string source, string message, int skipFrames, int logLevel)
        {
            if (LogLevel >= logLevel)
                LogMessage(source, message);
        }

        /// <summary>Writes a trace line of the source when tracing is on.</summary>
        public static void Trace(string source, string message, string value = null)
        {
            if (TraceEnabled)
                LogMessage(source, value == null ? message : message + ": " + value);
        }

        /// <summary>Writes a trace line (a step or a statement) when tracing is on.</summary>
        public static void Trace(string message) => Trace(nameof(Trace), message);

        /// <summary>Writes a trace line of a step on a table (or another enum-named object) when tracing is on.</summary>
        public static void Trace(string message, Enum table) => Trace(table?.ToString() ?? nameof(Trace), message);
    }

    public static partial class TzFormat
    {
        /// <summary>An amount with two decimals and group separators, in the current culture.</summary>
        public static string ConvertCurrencyToString(decimal value) => value.ToString("#,##0.00", CultureInfo.CurrentCulture);

        /// <summary>An exchange rate: at least four decimals, at most eight.</summary>
        public static string ConvertRateToString(decimal value) => value.ToString("0.0000####", CultureInfo.CurrentCulture);

        /// <summary>A decimal number as typed: as many decimals as it holds, no group separators.</summary>
        public static string ConvertDecimalToString(decimal value) => value.ToString(CultureInfo.CurrentCulture);

        /// <summary>A VAT rate in percent with two decimals.</summary>
        public static string ConvertVatRateToString(decimal value) => value.ToString("0.00", CultureInfo.CurrentCulture);
    }

    public static partial class TzUtils
    {
        /// <summary>Compares a client's version with a server's by major and minor number: above 0 when the client is newer, below 0 when it is older, 0 when they fit (or a version can't be read).</summary>
        public static int VersionCompatible(string clientVersion, string serverVersion)
        {
            if (!Version.TryParse(clientVersion, out Version client) || !Version.TryParse(serverVersion, out Version server))
                return 0;
            return new Version(client.Major, client.Minor).CompareTo(new Version(server.Major, server.Minor));
        }

        /// <summary>Gives back the memory the process does not use (the platform trims the working set).</summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ServiceLocator.RuntimePlatform.ClearMemory();
        }
    }

    /// <summary>The attribute of a command: whether it changes data.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzCommandAttribute : Attribute
    {
        public TzCommandAttribute(TzCommand command)
        {
            Command = command;
        }

        public TzCommand Command { get; }

        public TzCommand Cmd => Command;

        public bool IsModify { get; set; }

        /// <summary>The access area (and the methods in it) a user needs for the command.</summary>
        public TzAccessArea AccessArea { get; set; }

        public TzAccessMethod AccessMethod { get; set; }

        /// <summary>The right behind the access area, if the area carries one.</summary>
        public TzSarInfo SarInfo { get; set; }

        /// <summary>Runs without collecting messages on the SQL helper.</summary>
        public bool IsAsync { get; set; }

        /// <summary>Needs the client's database connection before it runs.</summary>
        public bool IsSqlConnection { get; set; }

        /// <summary>A changing command that writes the client's last-change time stamp.</summary>
        public bool IsCheckLastTimeStamp { get; set; }

        /// <summary>An exception of the command goes to the client as a plain error.</summary>
        public bool IsHandleException { get; set; }
    }

    public static class WaitHandleExtensions
    {
        /// <summary>A task that ends with the query once the event is set; a zero timeout waits without end.</summary>
        public static System.Threading.Tasks.Task<TzQuery> AsTaskQuery(this QueryManualResetEvent mre, TimeSpan timeout = default(TimeSpan), System.Threading.CancellationToken token = default(System.Threading.CancellationToken))
        {
            var tcs = new System.Threading.Tasks.TaskCompletionSource<TzQuery>();
            System.Threading.RegisteredWaitHandle registration = System.Threading.ThreadPool.RegisterWaitForSingleObject(mre.MRE, (state, timedOut) =>
            {
                if (timedOut)
                    tcs.TrySetException(new TimeoutException());
                else
                    tcs.TrySetResult(mre.Query);
            }, null, timeout == TimeSpan.Zero ? System.Threading.Timeout.InfiniteTimeSpan : timeout, true);
            System.Threading.CancellationTokenRegistration cancellation = token.Register(() => tcs.TrySetCanceled());
            tcs.Task.ContinueWith(t =>
            {
                registration.Unregister(null);
                cancellation.Dispose();
            });
            return tcs.Task;
        }
    }

    public partial class TzConfigManager
    {
        /// <summary>The manager that windows keep their settings with.</summary>
        public static TzConfigManager Instance { get; } = new TzConfigManager();
    }
}
