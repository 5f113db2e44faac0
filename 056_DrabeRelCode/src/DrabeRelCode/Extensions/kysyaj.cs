/*
 * Gathers small static helpers: hex encoding, byte-order reversal for BinaryReader and
 * BinaryWriter, repeating-key XOR, pattern and whitespace checks, a character hash, reflection
 * shortcuts, XML readers, and builders that turn an exception, assembly, process or process module
 * into a kysyae of named entries. No state is shared, so each method works only on its arguments
 * and on objects it creates. The diagnostic builders chain together: ovssrj calls itself for inner
 * exceptions, and ovssrm calls ovssrn for each extra module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    // ReSharper disable once InconsistentNaming
    internal static class kysyaj
    {
        /// <summary>
        /// Writes two hex digits per byte, high nibble first, so {0x0A, 0xFF} gives "0aff", or
        /// "0AFF" when upperCase is set. A null array gives an empty string.
        /// </summary>
        internal static string ovssqj(byte[] data, bool upperCase)
        {
            if (data == null)
                return string.Empty;
            // Shifting left by one doubles the length, leaving room for two characters per byte.
            var chars = new char[data.Length << 1];

            for (var i = 0; i < data.Length; i++)
            {
                var current = data[i];
                var y0 = ToHexDigit(current >> 4, upperCase);
                var y1 = ToHexDigit(current & 0x0F, upperCase);
                chars[i << 1] = y0;
                chars[(i << 1) + 1] = y1;
            }

            return new string(chars);
        }

        /// <summary>
        /// Only values 0 to 15 reach this method, since callers pass a byte shifted right by 4 or
        /// masked with 0x0F. 0 to 9 map to '0' to '9', and 10 to 15 map to letters, for example 12
        /// - 10 + 'a' gives 'c'.
        /// </summary>
        private static char ToHexDigit(int value, bool upperCase)
        {
            if (value >= 0 && value <= 9)
                return (char) (value + '0');

            return (char)(value - 10 + (upperCase ? 'A' : 'a'));
        }

        /// <summary>
        /// Reads exactly count bytes and reverses them, so stream bytes 01 02 03 come back as 03 02
        /// 01. A short read throws instead of returning a partial array.
        /// </summary>
        public static byte[] ovssql(BinaryReader reader, int count)
        {
            var readBytes = reader.ReadBytes(count);
            if (readBytes.Length != count)
                throw new InvalidOperationException("Unexpected end of data");
            Array.Reverse(readBytes);
            return readBytes;
        }

        /// <summary>
        /// Writes data in reverse order, undoing ovssql. The clone keeps the caller's array
        /// unchanged by the in-place reverse.
        /// </summary>
        public static void ovssqm(BinaryWriter writer, byte[] data)
        {
            var bytes = (byte[])data.Clone();

            Array.Reverse(bytes);
            writer.Write(bytes);
        }

        /// <summary>
        /// XORs count bytes starting at offset with the key, restarting the key every key.Length
        /// bytes. A second call with the same arguments restores the buffer. key must be non-empty
        /// because i % length needs a non-zero divisor, and offset + count must stay within buffer.
        /// </summary>
        public static void ovssqn(byte[] buffer, byte[] key, int offset, int count)
        {
            var length = key.Length;

            for (var i = 0; i < count; i++)
            {
                buffer[i + offset] ^= key[i % length];
            }
        }

        /// <summary>
        /// Returns a new array of the given length, filled by kysydy.NextBytes.
        /// </summary>
        public static byte[] ovssqo(int length)
        {
            var result = new byte[length];
            new kysydy().NextBytes(result);
            return result;
        }

        public static bool ovssqp(byte[] data)
        {
            return data == null ? true : data.Length == 0;
        }

        public static bool ovssqq<T>(this T[] array)
        {
            return array == null ? true : array.Length == 0;
        }

        /// <summary>
        /// Returns true when there are no patterns, so an empty list matches every value. Each
        /// pattern is first compared as plain text under the given comparison. When kysyak.osmjsu
        /// accepts it, it is also tried as a kysyak regex, which ignores case unless comparison is
        /// Ordinal.
        /// </summary>
        public static bool ovssqr(List<string> patterns, string value,
            StringComparison comparison)
        {
            if (patterns == null || patterns.Count == 0)
                return true;

            foreach (var str in patterns)
            {
                Regex regex = null;

                if (kysyak.osmjsu(str))
                {
                    if (comparison == StringComparison.Ordinal)
                        regex = new kysyak(str);
                    else
                        regex = new kysyak(str, RegexOptions.IgnoreCase);
                }

                if (string.Equals(str, value, comparison))
                    return true;

                if (regex != null && regex.IsMatch(value))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Folds each character into one int. The character is shifted left and right by index %
        /// 12, so the shift cycles every 12 characters. Because ^ binds tighter than |, each term
        /// is (ch &lt;&lt; s) | ((ch &gt;&gt; s) ^ 1667). For "A" at index 0 that is 65 | (65 ^
        /// 1667) = 0x041 | 0x6C2 = 1731. Null or empty text returns 1667.
        /// </summary>
        public static int ovssqs(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 1667;

            var num1 = 0;
            var index = 0;

            while (index < text.Length)
            {
                var ch = text[index];
                num1 ^= ch << (index % 12) | ch >> (index % 12) ^ 1667;
                index++;
            }

            return num1;
        }

        /// <summary>
        /// Seeds a kysybd with text.GetHashCode(), feeds it the UTF-8 bytes of text and returns the
        /// Guid from fljvqu. text must not be null, since GetHashCode is called on it.
        /// </summary>
        public static Guid ovssqt(string text)
        {
            var cscLicenseCrypto = new kysybd(text.GetHashCode());
            var bytes = Encoding.UTF8.GetBytes(text);
            cscLicenseCrypto.fljvqt(bytes, 0, bytes.Length);

            return cscLicenseCrypto.fljvqu();
        }

        /// <summary>
        /// True for null, empty or all-whitespace text. It stops at the first non-whitespace
        /// character.
        /// </summary>
        public static bool ovssqu(string text)
        {
            if (text == null)
                return true;

            for (var index = 0; index < text.Length; index++)
            {
                if (!char.IsWhiteSpace(text[index]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Trims first, then cuts to maxLength and appends "...", so a truncated result is
        /// maxLength + 3 characters long. A negative maxLength makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ovssqv(string text, int maxLength)
        {
            if (text == null)
                return null;

            text = text.Trim();

            if (text.Length > maxLength)
                text = text.Substring(0, maxLength) + "...";

            return text;
        }


        /// <summary>
        /// Lowercases only the first character, so "Name" becomes "name". Text that already starts
        /// lower case, or whose second character is upper case such as "URL", is returned
        /// unchanged.
        /// </summary>
        public static string ovssqw(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            var keepAsIs =
                char.IsLower(text, 0) ||                     // first character is already lower case
                (text.Length > 1 && char.IsUpper(text, 1));  // leading acronym stays unchanged

            if (keepAsIs)
                return text;

            var lcFirstLetter = char.ToLowerInvariant(text[0]);
            return string.Concat(lcFirstLetter.ToString(), text.Substring(1));
        }

        internal static object ovssqx(Type type)
        {
            return ovssqy(type, null);
        }

        /// <summary>
        /// With args null, Activator uses the parameterless constructor. Otherwise it picks a
        /// constructor matching the argument types.
        /// </summary>
        internal static object ovssqy(Type type, object[] args)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            return Activator.CreateInstance(type, args);
        }

        internal static Attribute ovssqz(Type element, Type attributeType, bool inherit = false)
        {
            // Returns null when the attribute is absent. More than one matching attribute makes
            // GetCustomAttribute throw AmbiguousMatchException.
            return Attribute.GetCustomAttribute(element, attributeType, inherit);
        }

        internal static byte[] ovssra(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            return ovssrb(type.Assembly);
        }

        internal static byte[] ovssrb(Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException("asm");

            var publicKey = assembly.GetName().GetPublicKey();

            // Returns the assembly's public key only when IsValidPublicKey accepts it. Otherwise
            // it returns null, so callers get either a 743-byte key or null.
            return IsValidPublicKey(publicKey) ? publicKey : null;
        }

        private static bool IsValidPublicKey(byte[] publicKey)
        {
            return publicKey == null ? false : publicKey.Length == 743;
        }


        /// <summary>
        /// Extension methods for working with xml
        /// </summary>
        public static string ovssrd(this XElement element, string name)
        {
            // Returns null when the child is missing, which lets callers tell a missing element
            // from one with empty text.
            var child = element.Element((XName)name);
            if (child != null)
                return child.Value;
            else
                return null;
        }

        public static byte[] ovssre(this XElement element, string name)
        {
            var child = element.Element((XName)name);
            if (child != null)
                return ovssrf(child);
            else
                return null;
        }

        /// <summary>
        /// An element with no text has Value "", which decodes to an empty array. Text that is not
        /// valid Base64 makes FromBase64String throw FormatException.
        /// </summary>
        public static byte[] ovssrf(this XElement element)
        {
            var value = element.Value;
            if (value != null)
                return Convert.FromBase64String(value);
            else
                return null;
        }

        public static string ovssrg(this XElement element, string name)
        {
            var attribute = element.Attribute((XName)name);
            if (attribute != null)
                return attribute.Value;
            else
                return null;
        }

        /// <summary>
        /// RoundtripKind keeps the kind written in the text, so a trailing "Z" yields a Utc value.
        /// A missing attribute or unparsable text both give null, because the parse error is
        /// caught.
        /// </summary>
        public static DateTime? ovssrh(this XElement element, string name)
        {
            var attribute = element.Attribute((XName)name);
            if (attribute != null)
            {
                try
                {
                    return DateTime.Parse(attribute.Value, null, DateTimeStyles.RoundtripKind);
                }
                catch (Exception)
                {
                }
            }

            return new DateTime?();
        }

        public static string ovssri(DateTime date)
        {
            // Writes only year, month and day, so any time of day is dropped, for example 2:30 PM
            // on a date gives just "yyyy-MM-dd" for that date.
            return XmlConvert.ToString(date, "yyyy-MM-dd");
        }

        /// <summary>
        /// Extension methods for <see cref="Exception"/>
        /// </summary>
        public static kysyae ovssrj(Exception exception, bool includeInnerExceptions = true,
            bool includeStackTrace = true)
        {
            // Records type, source and message for the given exception. The stack trace is split
            // into lines when includeStackTrace is set.
            var pairContainer = new kysyae();

            pairContainer.xiqfwl("ExceptionType", exception.GetType().FullName);
            pairContainer.xiqfwl("Source", exception.Source);
            pairContainer.xiqfwl("Message", exception.Message);
            if (includeStackTrace)
                pairContainer.xiqfwl("StackTrace", SplitLines(exception.StackTrace));

            if (!includeInnerExceptions || exception.InnerException == null)
                return pairContainer;

            var cscLicenseValuePairList = new List<kysyab>();
            var innerException = exception.InnerException;

            // Walks the whole inner chain in a loop. Each inner exception is built with
            // includeInnerExceptions false, so the list stays flat and runs from the outermost
            // inner exception to the deepest.
            while (innerException != null)
            {
                cscLicenseValuePairList.Add((kysyab)ovssrj(
                    innerException, false, true));
                innerException = innerException.InnerException;
            }

            pairContainer.xiqfwl("InnerExceptions", cscLicenseValuePairList.ToArray());

            return pairContainer;
        }

        /// <summary>
        /// Splits on CRLF or lone CR. Listing "\r\n" first makes a CRLF count as one break rather
        /// than leaving a stray "\n" on the next line. Empty lines are dropped, and null or empty
        /// text returns null instead of an array.
        /// </summary>
        private static string[] SplitLines(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var strArray = new string[2];
            strArray[0] = "\r\n";
            strArray[1] = "\r";
            return text.Split(strArray, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Extension method for troubleshoot assemblies
        /// </summary>
        public static kysyae ovssrl(Assembly assembly)
        {
            var cscLicenseValuePairList = new kysyae();
            cscLicenseValuePairList.xiqfwl("FullName", assembly.FullName);

            // Assemblies loaded without a file have an empty Location, so no file version is read
            // for them. Any error while reading version info only leaves the FileVersion entry
            // out.
            if (!string.IsNullOrEmpty(assembly.Location))
            {
                try
                {
                    var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                    cscLicenseValuePairList.xiqfwn("FileVersion",
                        versionInfo.FileVersion);
                }
                catch (Exception)
                {
                }
            }

            cscLicenseValuePairList.xiqfwl("IsFullyTrusted", (object)assembly.IsFullyTrusted);
            return cscLicenseValuePairList;
        }

        /// <summary>
        /// Extension method for troubleshoot processs
        /// </summary>
        public static kysyae ovssrm(Process process,
            bool detailed = false)
        {
            kysyae cscLicenseValue = new kysyae();

            cscLicenseValue.xiqfwl("ProcessHandle", (object)process.SessionId);
            cscLicenseValue.xiqfwn("ProcessName", process.ProcessName);
            cscLicenseValue.xiqfwl("Id", (object)process.Id);

            if (process.MainModule != null)
            {
                var mainModule = process.MainModule;
                cscLicenseValue.xiqfwn("FileName", mainModule.FileName);
                cscLicenseValue.xiqfwn("FileVersion", mainModule.FileVersionInfo?.FileVersion);
            }

            if (process.StartInfo != null)
            {
                var processStartInfo = process.StartInfo;

                cscLicenseValue.xiqfwn("UserName", processStartInfo.UserName);
                cscLicenseValue.xiqfwn("Arguments", processStartInfo.Arguments);
                cscLicenseValue.xiqfwn("WorkingDirectory", processStartInfo.WorkingDirectory);
            }

            cscLicenseValue.xiqfwn("Title", process.MainWindowTitle);

            cscLicenseValue.xiqfwl("ThreadCount", (object)process.Threads.Count);
            cscLicenseValue.xiqfwl("HandleCount", (object)process.HandleCount);
            cscLicenseValue.xiqfwl("Responding", (object)process.Responding);
            cscLicenseValue.xiqfwl("BasePriority", (object)process.BasePriority);

            // Any of these properties can throw, for example when the process cannot be queried.
            // Entries added before the failing one remain, and those after it in this block are
            // skipped. The memory figures below are added either way.
            try
            {
                cscLicenseValue.xiqfwl("PriorityClass", (object)process.PriorityClass);
                cscLicenseValue.xiqfwl("HasExited", (object)process.HasExited);
                cscLicenseValue.xiqfwl("StartTime", (object)process.StartTime);

                if (process.HasExited)
                {
                    cscLicenseValue.xiqfwl("ExitCode", (object)process.ExitCode);
                    cscLicenseValue.xiqfwl("ExitTime", (object)process.ExitTime);
                }

                cscLicenseValue.xiqfwl("TotalProcessorTime", (object)process.TotalProcessorTime);
                cscLicenseValue.xiqfwl("UserProcessorTime", (object)process.UserProcessorTime);
            }
            catch (Exception)
            {
            }

            cscLicenseValue.xiqfwl("PrivateMemorySize64", (object)process.PrivateMemorySize64);
            cscLicenseValue.xiqfwl("PagedMemorySize64", (object)process.PagedMemorySize64);
            cscLicenseValue.xiqfwl("PeakPagedMemorySize64", (object)process.PeakPagedMemorySize64);
            cscLicenseValue.xiqfwl("VirtualMemorySize64", (object)process.VirtualMemorySize64);
            cscLicenseValue.xiqfwl("WorkingSet64", (object)process.WorkingSet64);
            cscLicenseValue.xiqfwl("PeakWorkingSet64", (object)process.PeakWorkingSet64);

            // Without detailed, the result stops after the memory figures.
            if (!detailed)
                return cscLicenseValue;

            cscLicenseValue.xiqfwl("PeakVirtualMemorySize64", (object)process.PeakVirtualMemorySize64);

            if (process.Modules != null)
            {
                var modules = process.Modules;
                List<kysyab> cscLicenseValuePairList = new List<kysyab>();

                // Adds one ovssrn entry for each module that is not the same object as MainModule.
                // A module that throws is skipped on its own, so one failure does not lose the
                // rest of the list.
                for (var index = 0; index < modules.Count; ++index)
                {
                    var module = modules[index];
                    try
                    {
                        if ((object)module != (object)process.MainModule)
                            cscLicenseValuePairList.Add((kysyab)ovssrn(module));
                    }
                    catch
                    {
                    }
                }

                cscLicenseValue.xiqfwl("Modules", cscLicenseValuePairList);
            }

            return cscLicenseValue;
        }

        /// <summary>
        /// Extension method for troubleshoot process modules
        /// </summary>
        public static kysyae ovssrn(ProcessModule module)
        {
            var cscLicenseValue = new kysyae();
            cscLicenseValue.xiqfwl("FileName", module.FileName);
            cscLicenseValue.xiqfwn("FileVersion", module.FileVersionInfo?.FileVersion);
            // Formats the base address as lowercase hex padded to at least 8 digits, behind a
            // fixed text prefix.
            cscLicenseValue.xiqfwn("BaseAddress", string.Concat(" Base Address: 0x", module.BaseAddress.ToString("x8")));

            return cscLicenseValue;
        }
    }
}
