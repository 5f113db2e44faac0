using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DrabeRelCode;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Internal helper methods for encoding, string handling, XML parsing and diagnostics.
    /// </summary>
    static class CalraLix
    {
        /// <summary>
        /// Encodes a byte array as a hexadecimal string, two characters per byte.
        /// </summary>
        internal static string ToHexString(byte[] bytes, bool upperCase)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            var outBuffer = new char[bytes.Length * 2];
            int j = default;
            for (int i = 0; i < bytes.Length; i++)
            {
                byte current = bytes[i];
                outBuffer[j++] = GetHexCharacter(current >> 4, upperCase);
                outBuffer[j++] = GetHexCharacter(current & 0x0F, upperCase);
            }
            return new string(outBuffer);
        }

        // Returns the hexadecimal character for a value between 0 and 15
        private static char GetHexCharacter(int val, bool upperCase)
        {
            if (val >= 0 && val <= 9)// Digits
                return (char)(val + 48);
            //otherwise a letter
            return (char)(val - 10 + (upperCase ? 65 : 97));
        }

        /// <summary>
        /// Reads the given number of bytes and returns them in reversed order.
        /// </summary>
        public static byte[] ReadBinaryWithRetryOptions(BinaryReader binaryReader, int count)
        {
            byte[] inner = binaryReader.ReadBytes(count);
            if (inner.Length != count)
            {
                throw new InvalidOperationException("Unexpected end of stream.");
            }
            Array.Reverse(inner);
            return inner;
        }

        /// <summary>
        /// Writes a copy of the data in reversed order.
        /// </summary>
        public static void WriteBinaryWithRetryOptions(BinaryWriter writer, byte[] data)
        {
            var clone = (byte[])data.Clone();
            Array.Reverse(clone);
            writer.Write(clone);
        }

        /// <summary>
        /// XORs a range of the data in place with a repeating key.
        /// </summary>
        public static void CloneXorWrite(byte[] data, byte[] secondKey, int offset, int writeCount)
        {
            var keyLen = secondKey.Length;
            for (var i = default(int); i < writeCount; i++)
            {
                data[i + offset] ^= secondKey[i % keyLen];
            }
        }

        /// <summary>
        /// Creates an array of random bytes.
        /// </summary>
        /// <returns>A byte array of the given size.</returns>
        public static byte[] CreateRandomBytes(int size)
        {
            var randBytes = new byte[size];
            new RandomGenerator().NextBytes(randBytes);
            return randBytes;
        }

        /// <summary>
        /// Whether a byte-array is null or empty.
        /// </summary>
        /// <returns>As Boolean.</returns>
        public static bool IsNullOrEmpty(byte[] checkValue)
        {
            return checkValue == null || checkValue.Length == 0;
        }

        /// <summary>
        /// Whether an array is null or empty.
        /// </summary>
        /// <typeparam name="T">Any value.</typeparam>
        /// <param name="obj">The array to test.</param>
        /// <returns>Whether the array is null or has no items.</returns>
        public static bool IsNullOrEmpty<T>(this T[] obj)
        {
            return obj == null || obj.Length == 0;
        }

        /// <summary>
        /// Determines whether a string equals or matches any entry of a list. An empty list matches everything.
        /// </summary>
        /// <returns>As Boolean.</returns>
        public static bool ContainsAny(List<string> haystack, string needle, StringComparison comparison)
        {
            if (null == haystack || haystack.Count == 0)
                return true;
            foreach (var item in haystack)
            {
                var strStack = item;
                System.Text.RegularExpressions.Regex rex = null;
                if (PatternRegex.IsPattern(strStack))
                {
                    if (comparison == StringComparison.Ordinal)
                    {
                        rex = new PatternRegex(strStack);
                    }
                    else
                    {
                        rex = new PatternRegex(strStack, RegexOptions.IgnoreCase);
                    }
                }
                if (String.Equals(strStack, needle, comparison))
                    return true;
                if (null != rex && rex.IsMatch(needle))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Computes a simple integer hash of a string.
        /// </summary>
        public static int GetStringAsInt(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return Troubleshooting.ErrorCharToIntFailed;
            }

            var hash = default(int);
            for (var i = default(int); i < s.Length; i++)
            {
                hash ^= (s[i] << ((int)(i & 99L))) | (s[i] >> ((int)(i & 99L)));
            }
            return hash;
        }

        /// <summary>
        /// Converts a string to a globally unique identifier (GUID).
        /// </summary>
        public static Guid GetGuidFromString(string s)
        {
            var hash = new SHAManaged(s.GetHashCode());
            var data = Encoding.UTF8.GetBytes(s);
            hash.MessageComponent(data, 0, data.Length);
            return hash.CalculateGuid();
        }

        /// <summary>
        /// Determines whether a string is null or consists only of white-space characters.
        /// </summary>
        /// <param name="s">A string object.</param>
        /// <returns>Whether the string is null or white space.</returns>
        public static bool IsNullOrWhiteSpace(string s)
        {
            if (null == s)
                return true;
            for (int i = 0; i < s.Length; i++)
            {
                if (!Char.IsWhiteSpace(s[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Trims the specified string to a given number of characters.
        /// </summary>
        /// <param name="s">The string to trim.</param>
        /// <param name="maxChars">The maximum number of characters in the string result.</param>
        /// <returns>A trimmed string.</returns>
        public static string TrimString(string s, int maxChars)
        {
            if (null != s)
            {
                s = s.Trim();
                if (s.Length > maxChars)
                    s = s.Substring(0, maxChars) + "...";
            }
            return s;
        }

        /// <summary>
        /// Change the first character of string to lower case, unless the string starts with an upper-case pair.
        /// </summary>
        /// <param name="s">The input string.</param>
        /// <returns>The modified string.</returns>
        public static string ToLowerFirstChar(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            if (Char.IsLower(s, 0))
            {
                return s;
            }
            if (s.Length > 1 && Char.IsUpper(s, 1))
            {
                return s;
            }
            var str = Char.ToLowerInvariant(s[0]);
            return str + s.Substring(1);
        }

        /// <summary>
        /// Creates an instance of a type with no arguments.
        /// </summary>
        /// <param name="objectType">The type to instantiate.</param>
        /// <returns>The new instance.</returns>
        internal static object CreateInstance(Type objectType)
        {
            return CreateInstance(objectType, null);
        }

        /// <summary>
        /// Create an instance of a type with a given arguments array.
        /// </summary>
        /// <param name="objectType">The type to instantiate.</param>
        /// <param name="arguments">The array of arguments to pass to the constructor.</param>
        /// <returns>The new instance.</returns>
        internal static object CreateInstance(Type objectType, object[] arguments)
        {
            if (null == objectType)
                throw new ArgumentNullException(nameof(objectType));
            return System.Activator.CreateInstance(objectType, arguments);
        }

        /// <summary>
        /// Retrieves a custom attribute that applies to the definition of the needle.
        /// </summary>
        /// <param name="needle">The needle.</param>
        /// <param name="desiredAttribute">The desired attribute.</param>
        /// <param name="inherit">if set to <c>true</c> is inherited.</param>
        /// <returns>The attribute, or null.</returns>
        internal static Attribute GetAttribute(Type needle, Type desiredAttribute, bool inherit = false)
        {
            return Attribute.GetCustomAttribute(needle, desiredAttribute, inherit);
        }

        /// <summary>
        /// Retrieves a checksum for the assembly that defines a type.
        /// </summary>
        /// <param name="needle">The needle.</param>
        /// <returns>A checksum.</returns>
        internal static byte[] Checksum(Type needle)
        {
            if (needle == null)
                throw new ArgumentNullException(nameof(needle));
            return Checksum(needle.Assembly);
        }

        /// <summary>
        /// Retrieves a checksum for an assembly.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>A checksum.</returns>
        internal static byte[] Checksum(Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));
            var actual = assembly.GetName().GetPublicKey();
            return IsValidCheckSum(actual) ? actual : null;
        }

        static bool IsValidCheckSum(byte[] actual)
        {
            if (actual == null)
                return false;
            return actual.Length == 736;
        }


        #region XElement Extentions
        /// <summary>
        /// Gets a named child as an <see cref="String"/> or <c>null</c> if not present.
        /// </summary>
        /// <param name="this">The <see cref="XElement"/>.</param>
        /// <param name="name">The element name.</param>
        /// <returns>A <see cref="String"/> or <c>null</c> if not present.</returns>
        public static String Elem(this XElement @this, String name)
        {
            var child = @this.Element(name);
            return child?.Value;
        }

        /// <summary>
        /// Parses a named child element as Base64 ascii encoded data, or returns <c>null</c> if not present.
        /// </summary>
        /// <param name="this">The <see cref="XElement"/>.</param>
        /// <param name="name">The element name.</param>
        /// <returns>The parsed value or null if not present.</returns>
        public static byte[] Elem64(this XElement @this, String name)
        {
            var child = @this.Element(name);
            return child?.Elem64();
        }

        /// <summary>
        /// Parses the value of this element as Base64 ascii encoded data.
        /// </summary>
        /// <param name="this">The <see cref="XElement"/>.</param>
        /// <returns>The parsed value or null if not present.</returns>
        public static byte[] Elem64(this XElement @this)
        {
            var value = @this.Value;
            return null != value ? Convert.FromBase64String(value) : null;
        }

        /// <summary>
        /// Gets a named attribute as a <see cref="String"/>, or <c>null</c> if not present.
        /// </summary>
        /// <param name="this">The <see cref="XElement"/>.</param>
        /// <param name="name">The attribute identifier.</param>
        /// <returns>A <see cref="String"/> or <c>null</c> if not present.</returns>
        public static String Attr(this XElement @this, String name)
        {
            var child = @this.Attribute(name);
            return child?.Value;
        }

        /// <summary>
        /// Gets a named date-attribute as a <see cref="DateTime"/>, or <c>null</c> if not present.
        /// </summary>
        /// <param name="this">The <see cref="XElement"/>.</param>
        /// <param name="name">The attribute identifier.</param>
        /// <returns>A <see cref="DateTime"/> or <c>null</c> if not present.</returns>
        public static DateTime? AttrDate(this XElement @this, String name)
        {
            var child = @this.Attribute(name);
            try
            {
                if (child != null)
                {
                    return DateTime.Parse(child.Value, null, DateTimeStyles.RoundtripKind);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Formats a <see cref="DateTime"/> into a <see cref="XmlConvert"/> supported ISO8601 format. 
        /// </summary>
        /// <param name="this">The source <see cref="DateTime"/></param>
        /// <returns>An ISO8601 formatted <see cref="String"/></returns>
        public static string ToXmlDate(DateTime @this)
        {
            return XmlConvert.ToString(@this, "yyyy-MM-ddTHH:mm:ss.fffZ");
        }

        /// <summary>
        /// A status-reporting utility that dumps an exception report for debugging.
        /// </summary>
        public static CallTicket Dump(Exception error, bool innerExceptions = true, bool stackTrace = true)
        {
            var report = new CallTicket();

            // Scan the members
            report.SetValue("ERROR", error.GetType().FullName);
            report.SetValue("FROM", error.Source);
            report.SetValue("REASON", error.Message);

            if (stackTrace)
                report.SetValue("TRACE", ScanStackTrace(error.StackTrace));

            if (innerExceptions && error.InnerException != null)
            {
                List<TicketEntry> innerScan = new List<TicketEntry>();
                var inner = error.InnerException;
                while (inner != null)
                {
                    innerScan.Add((TicketEntry)Dump(inner, false, true));
                    inner = inner.InnerException;
                }
                report.SetValue("INNER", innerScan.ToArray());
            }

            return report;
        }

        private static string[] ScanStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
                return null;
            string rgx = stackTrace;
            string[] lines = rgx.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            return lines;
        }
        #endregion

        /// <summary>
        /// A status-reporting utility that dumps the assembly identity and  other relevant inline statistics for debugging.
        /// </summary>
        public static CallTicket Scan(Assembly system)
        {
            var report = new CallTicket();
            CallTicket circut = report;
            string label = "ASSEMBLY";
            string value = system.FullName;

            // Scan the assembly
            circut.SetValue(label, value);

            // Add assembly version
            if (!string.IsNullOrEmpty(system.Location))
            {
                try
                {
                    var assemblyVersion = FileVersionInfo.GetVersionInfo(system.Location);
                    report.SetText("VERSION::FILE", assemblyVersion.FileVersion);
                }
                catch (Exception)
                {
                }
            }

            // Add full-trust status
            report.SetValue("VERIFICATION::FULL TRUST", system.IsFullyTrusted);

            return report;
        }

        /// <summary>
        /// A status-reporting utility that dumps important runtime information about the current process for debugging.
        /// </summary>
        public static CallTicket Scan(Process assemblle, bool modules = false)
        {
            var report = new CallTicket();

            // Scan the process
            report.SetValue("PROCESS::SESSION_ID", assemblle.SessionId);
            report.SetText("PROCESS::NAME", assemblle.ProcessName);
            report.SetValue("PROCESS::ID", assemblle.Id);

            // Scan the main process module
            if (assemblle.MainModule != null)
            {
                var MainModule = assemblle.MainModule;
                report.SetText("MODULE::FILE", MainModule.FileName);
                report.SetText("MODULE::VERSION", MainModule.FileVersionInfo?.FileVersion);
            }

            // Scan the start info
            if (assemblle.StartInfo != null)
            {
                var startInfo = assemblle.StartInfo;
                report.SetText("START::ARGUMENTS", startInfo.Arguments);
                report.SetText("START::USER NAME", startInfo.UserName);
                report.SetText("START::WORKING DIRECTORY", startInfo.WorkingDirectory);
            }
            // Add common members
            report.SetText("COMMON::MAIN WINDOW TITLE", assemblle.MainWindowTitle);
            report.SetValue("COMMON::THREAD COUNT", assemblle.Threads.Count);
            report.SetValue("COMMON::HANDLE COUNT", assemblle.HandleCount);
            report.SetValue("COMMON::RESPONDING", assemblle.Responding);
            report.SetValue("COMMON::BASE PRIORITY", assemblle.BasePriority);
            try
            {
                report.SetValue("COMMON::PRIORITY CLASS", assemblle.PriorityClass);
                report.SetValue("COMMON::START TIME", assemblle.StartTime);
                report.SetValue("COMMON::HAS EXITED", assemblle.HasExited);
                if (assemblle.HasExited)
                {
                    report.SetValue("COMMON::EXIT CODE", assemblle.ExitCode);
                    report.SetValue("COMMON::EXIT TIME", assemblle.ExitTime);
                }
                report.SetValue("COMMON::TOTAL PROCESSOR TIME", assemblle.TotalProcessorTime);
                report.SetValue("COMMON::USER PROCESSOR TIME", assemblle.UserProcessorTime);
            }
            catch (Exception) { }

            // Add memory statistics most likely to vary
            report.SetValue("STATISTICS::PRIVATE MEMORY SIZE 64", assemblle.PrivateMemorySize64);
            report.SetValue("STATISTICS::PAGED MEMORY SIZE 64", assemblle.PagedMemorySize64);
            report.SetValue("STATISTICS::PEAK PAGED MEMORY SIZE 64", assemblle.PeakPagedMemorySize64);
            report.SetValue("STATISTICS::VIRTUAL MEMORY SIZE 64", assemblle.VirtualMemorySize64);
            report.SetValue("STATISTICS::WORKING SET 64", assemblle.WorkingSet64);
            report.SetValue("STATISTICS::PEAK WORKING SET 64", assemblle.PeakWorkingSet64);
            report.SetValue("STATISTICS::PEAK VIRTUAL MEMORY SIZE 64", assemblle.PeakVirtualMemorySize64);

            if (!modules)
                return report;

            // Add collection of modules other than the dumped main module
            if (assemblle.Modules != null)
            {
                var modulle = assemblle.Modules;
                var modules_arr = new List<TicketEntry>();

                for (int i = 0; i < modulle.Count; i++)
                {
                    var md = modulle[i];
                    try
                    {
                        if (md != assemblle.MainModule)
                        {
                            modules_arr.Add((TicketEntry)Scan(md));
                        }
                    }
                    catch
                    {
                    }
                }

                report.SetValue("MODULES", modules_arr);
            }
            return report;
        }

        /// <summary>
        /// A status-reporting utility that dumps the file, version and base address of a module for debugging.
        /// </summary>
        public static CallTicket Scan(ProcessModule Module)
        {
            var report = new CallTicket();
            report.SetValue("MODULE::FILE", Module.FileName);
            report.SetText("MODULE::VERSION", Module.FileVersionInfo?.FileVersion);
            report.SetText("MODULE::BASE ADDRESS", "0x" + Module.BaseAddress.ToString("X16"));
            return report;
        }
    }
}
