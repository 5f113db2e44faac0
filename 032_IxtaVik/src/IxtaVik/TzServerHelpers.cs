using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace IxtaVik
{
    /// <summary>How ZipAll names the entries: by file name.</summary>
    public enum TzZipFilesAs
    {
        tzzfaAutomatic,
    }

    /// <summary>The amount and rate arithmetic of the server (local = foreign * rate / unit).</summary>
    public static partial class TzFormat
    {
        /// <summary>The local amount of a foreign one at a rate per unit, rounded as CalcConvertion rounds.</summary>
        public static decimal CalcAmount(decimal amount, decimal rate, decimal unit, bool isRounding)
        {
            return CalcConvertion(unit == 0m ? 0m : amount * rate / unit, isRounding);
        }

        /// <summary>Rounds an amount: to 0.05 (Swiss rounding) when isRounding, else to the cent (or not at all when toCent is false).</summary>
        public static decimal CalcConvertion(decimal amount, bool isRounding, bool toCent = true)
        {
            if (isRounding)
                return decimal.Round(amount * 20m, MidpointRounding.AwayFromZero) / 20m;
            return toCent ? decimal.Round(amount, 2, MidpointRounding.AwayFromZero) : amount;
        }

        /// <summary>The rate per unit between a local and a foreign amount (0 for no foreign amount); rate gets it too.</summary>
        public static decimal CalcRate(decimal amount, decimal fcAmount, decimal unit, ref decimal rate)
        {
            rate = fcAmount == 0m ? 0m : Math.Abs(amount * unit / fcAmount);
            return rate;
        }

        /// <summary>The rate that a document amount and its local amount give; the rate given when the document amount is 0.</summary>
        public static decimal CalcRealRate(decimal exchangeRate, decimal amount, decimal localAmount, decimal unit)
        {
            return amount == 0m ? exchangeRate : Math.Abs(localAmount * unit / amount);
        }

        public static string Convert0CurrencyToString(decimal value) => ConvertCurrencyToString(value);
    }

    public static partial class TzIxtaVikHelper
    {
        private static readonly DateTime SqlMinDate = new DateTime(1753, 1, 1);
        private static readonly DateTime SqlMaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 997);

        /// <summary>The date within the range that SQL Server's datetime holds.</summary>
        public static DateTime SqlDateTime(this DateTime value) => value < SqlMinDate ? SqlMinDate : value > SqlMaxDate ? SqlMaxDate : value;

        public static bool HasTrue(this bool? value) => value == true;
        public static bool HasFalse(this bool? value) => value == false;

        /// <summary>The values of the first column of the table as ints.</summary>
        public static List<int> ToIntList(DataTable table)
        {
            return table == null || table.Columns.Count == 0
                ? new List<int>()
                : table.Rows.Cast<DataRow>().Where(r => !(r[0] is DBNull)).Select(r => Convert.ToInt32(r[0])).ToList();
        }
    }

    /// <summary>A finding on a record that does not stop an import: it is reported, and the record is taken.</summary>
    public class TzWarningItem : TzErrorItem
    {
        public TzWarningItem(TzCommandError error, DataRow row) : base(error, row) { }

        public TzWarningItem(TzCommandError error, string itemInfo) : base(error, itemInfo) { }

        /// <summary>A warning on a record, with a text of its own for the protocol (the record's description when none).</summary>
        public TzWarningItem(TzCommandError error, DataRow row, string itemInfo) : base(error, itemInfo ?? new TzErrorItem(error, row).ItemInfo) { }
    }

    /// <summary>
    /// A field of a table as the catalogue names it: its member, stored name and type, and its
    /// position among the table's fields (its own, then its foreign ones; -1 for none); or a
    /// column of a result read by name, type and that position.
    /// </summary>
    public class TzDataColumn
    {
        /// <summary>The smallest date SQL Server's datetime holds; a date field set to it counts as unset.</summary>
        public static readonly DateTime SqlMinDateTime = new DateTime(1753, 1, 1);

        public TzDataColumn(Enum field)
        {
            var info = new TzFieldInfo(field);
            Enum = field;
            Name = info.Name;
            FieldType = info.FieldType;
            Type = info.Type;
            TzTable? table = TzAttributProvider.GetSetupTable(field.GetType());
            Index = table == null ? -1 : TzTableProvider.Instance[table.Value].FieldNames.IndexOf(Name);
        }

        public TzDataColumn(string name, Type type, int index)
        {
            Name = name;
            Type = type;
            Index = index;
        }

        public Enum Enum { get; }
        public string Name { get; }
        public TzFieldType? FieldType { get; }
        public Type Type { get; }
        public int Index { get; }
    }

    public partial class TzTableInfo
    {
        /// <summary>The field of the table (own or foreign); null for a member of another table.</summary>
        public TzDataColumn this[Enum field] => FieldAttributes[field] != null ? new TzDataColumn(field) : null;

        /// <summary>The stored names of the table's fields: its own, then its foreign ones (each name once).</summary>
        public List<string> FieldNames
        {
            get
            {
                var names = new List<string>();
                foreach (Enum member in Filter.Concat(FilterSecondary))
                {
                    string name = TzAttributProvider.GetName(member);
                    if (!names.Contains(name, StringComparer.OrdinalIgnoreCase))
                        names.Add(name);
                }
                return names;
            }
        }

        /// <summary>The field of that stored name (own or foreign, ignoring case); null when the table has none.</summary>
        public TzDataColumn this[string name] => name != null && AllStringEnum.TryGetValue(name, out Enum field) ? new TzDataColumn(field) : null;
    }

    public partial class TzErrorProtocol
    {
        /// <summary>The number of rows checked so far.</summary>
        public int counter { get; set; }
    }

    public static partial class TzUtils
    {
        /// <summary>Packs the files into a new zip archive (level 0 stores them without compression).</summary>
        public static void ZipAll(int level, string[] files, string zipPath, string password = null, string comment = null, bool flat = true)
        {
            var compression = level == 0 ? CompressionLevel.NoCompression : level < 6 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
            if (File.Exists(zipPath))
                File.Delete(zipPath);
            using (var zip = new ZipArchive(File.Create(zipPath), ZipArchiveMode.Create))
                foreach (string file in files)
                    using (var entry = zip.CreateEntry(flat ? Path.GetFileName(file) : file.TrimStart('/', '\\'), compression).Open())
                    using (var source = File.OpenRead(file))
                        source.CopyTo(entry);
        }

        public static void ZipAll(TzZipFilesAs filesAs, string[] files, string zipPath) => ZipAll((int)TzTypesSettings.CompressionLevel, files, zipPath);

        /// <summary>Unpacks all entries of the archive into the folder.</summary>
        public static void UnZipAll(string zipPath, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            using (var zip = new ZipArchive(File.OpenRead(zipPath), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(targetDir, entry.FullName));
                    if (!target.StartsWith(Path.GetFullPath(targetDir), StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (var source = entry.Open())
                    using (var file = File.Create(target))
                        source.CopyTo(file);
                }
        }

        /// <summary>The text of packed bytes (GZip); asText false gives it as Base64 of the unpacked bytes. Null or empty gives an empty text.</summary>
        public static string UnZip(byte[] data, bool asText)
        {
            if (data == null || data.Length == 0)
                return string.Empty;
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return asText ? Encoding.UTF8.GetString(output.ToArray()) : Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>The text packed (GZip of its UTF-8 bytes), as UnZip reads it back.</summary>
        public static byte[] Zip(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>Packs one file into a new zip archive at zipPath.</summary>
        public static void ZipFile(int level, string path, string zipPath) => ZipAll(level, new[] { path }, zipPath);

        /// <summary>Writes the data set (with its schema) as a zip archive holding one XML file.</summary>
        public static void ZipDataSet(DataSet ds, string zipPath)
        {
            if (File.Exists(zipPath))
                File.Delete(zipPath);
            using (var zip = new ZipArchive(File.Create(zipPath), ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry("DataSet.xml").Open())
                ds.WriteXml(entry, XmlWriteMode.WriteSchema);
        }

        /// <summary>Reads the data set back from an archive that ZipDataSet wrote.</summary>
        public static void UnZipDataSet(DataSet ds, string zipPath)
        {
            using (var zip = new ZipArchive(File.OpenRead(zipPath), ZipArchiveMode.Read))
            using (var entry = zip.Entries.First().Open())
                ds.ReadXml(entry, XmlReadMode.ReadSchema);
        }

        /// <summary>Deletes the files that exist.</summary>
        public static void DeleteFiles(IEnumerable<string> files)
        {
            foreach (string file in files)
                DeleteFile(file, false);
        }

        /// <summary>The pass key of a client password as the server keeps and compares it (SHA-256, Base64).</summary>
        public static string EncodePassKey(string password)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
        }

        /// <summary>A free TCP port of the loopback interface.</summary>
        public static int GetAvailablePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            finally { listener.Stop(); }
        }

        /// <summary>
        /// The first TCP port from startingPort up that no TCP connection, TCP or UDP listener of
        /// the machine uses and that is not one of the excluded ports; 0 when none is left.
        /// </summary>
        public static ushort GetAvailablePort(ushort startingPort, params ushort[] excludedPorts)
        {
            var properties = IPGlobalProperties.GetIPGlobalProperties();
            var used = new HashSet<int>(excludedPorts.Select(p => (int)p));
            used.UnionWith(properties.GetActiveTcpConnections().Select(c => c.LocalEndPoint.Port));
            used.UnionWith(properties.GetActiveTcpListeners().Select(e => e.Port));
            used.UnionWith(properties.GetActiveUdpListeners().Select(e => e.Port));
            for (int port = startingPort; port <= ushort.MaxValue; port++)
                if (!used.Contains(port))
                    return (ushort)port;
            return 0;
        }

        /// <summary>The addresses of the machine's running network adapters (IPv6 or IPv4); the loopback address when there is none.</summary>
        public static List<string> GetAdaptersIP(bool ipv6)
        {
            var family = ipv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            var list = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == family)
                .Select(a => a.Address.ToString()).Distinct().ToList();
            if (list.Count == 0)
                list.Add(ipv6 ? IPAddress.IPv6Loopback.ToString() : IPAddress.Loopback.ToString());
            return list;
        }

        /// <summary>
        /// A period with unset bounds (MinValue) completed from the fiscal years ({begin, end} each):
        /// an unset start becomes the start of the year holding the end (else of the first year), an
        /// unset end the end of the year holding the start (else of the last year).
        /// </summary>
        public static void GetCorrectedDates(List<DateTime[]> fiscalDates, DateTime from, DateTime until, ref DateTime correctedFrom, ref DateTime correctedUntil)
        {
            correctedFrom = from;
            correctedUntil = until;
            if (fiscalDates == null || fiscalDates.Count == 0)
                return;
            var years = fiscalDates.OrderBy(y => y[0]).ToList();
            if (from == DateTime.MinValue)
                correctedFrom = (years.FirstOrDefault(y => until >= y[0] && until <= y[1]) ?? years[0])[0];
            DateTime start = correctedFrom;
            if (until == DateTime.MinValue)
                correctedUntil = (years.FirstOrDefault(y => start >= y[0] && start <= y[1]) ?? years[years.Count - 1])[1];
        }

        public static string GetAssemblyVersion() => Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? typeof(TzUtils).Assembly.GetName().Version.ToString();

        /// <summary>The file name of a client's XML export: its code and name, without characters a file name can't hold.</summary>
        public static string CreateClientXMLName(string code, string name)
        {
            string text = (code ?? string.Empty).Trim() + "-" + (name ?? string.Empty).Trim();
            return new string(text.Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == ' ' ? '_' : c).ToArray());
        }
    }
}

namespace IxtaVik
{
    public partial class TzJoinAttribute
    {
        /// <summary>What a delete does with rows that join to a deleted row.</summary>
        public TzRemoveConstraint Constraint => RemoveConstraint;

        /// <summary>The join to that key field, when the field joins to it (null otherwise).</summary>
        public TzJoinInfo GetInfo(Enum key) => key != null && JoinFields.Any(j => key.Equals(j)) ? new TzJoinInfo(key, TableAlias) : null;
    }

    /// <summary>One key field that a field joins to, and the alias the joined table is read under.</summary>
    public class TzJoinInfo
    {
        public TzJoinInfo(Enum keyEnum, string tableAlias)
        {
            this.keyEnum = keyEnum;
            TableAlias = tableAlias;
        }

        public Enum keyEnum { get; }
        public string TableAlias { get; }
    }

    public abstract partial class TzSettings
    {
        /// <summary>The table of a settings command and its columns.</summary>
        public const string TableName = "Settings";
        public const string sqlQuery = "sqlQuery";
        public const string isDemo = "isDemo";
        public const string archivePath = "archivePath";
    }

    public static partial class TzLocalization
    {
        /// <summary>The text of a message (its id is the member's number), in the current language; the given text when it has none.</summary>
        public static string cLocalizedText(Enum messageID, string defaultText, params object[] values) => CreateText(Convert.ToInt32(messageID), defaultText, values);
    }

    public static partial class TzAttributProvider
    {
        /// <summary>The field attribute of a field; for a reference, that of the field it reads (followed to the end).</summary>
        public static TzFieldAttribute GetRecursiveFieldAttribute(Enum value)
        {
            for (int depth = 0; value != null && depth < 16; depth++)
            {
                TzFieldAttribute field = GetAttribute<TzFieldAttribute>(value);
                if (field != null)
                    return field;
                value = GetAttribute<TzReferenceAttribute>(value)?.ReferenceField;
            }
            return null;
        }

        /// <summary>The default value a member declares ([DefaultValue]), or null.</summary>
        public static System.ComponentModel.DefaultValueAttribute GetDefaultValueAttribute(Enum value) => GetAttribute<System.ComponentModel.DefaultValueAttribute>(value);
    }

    public static class TzEnumExtensions
    {
        /// <summary>The column name a field is read back under: "[name]".</summary>
        public static string GetShortName(this Enum value) => TzAttributProvider.GetShortName(value);
    }
}
