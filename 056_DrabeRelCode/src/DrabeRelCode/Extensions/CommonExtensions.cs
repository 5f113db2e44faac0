/*
 * Provides shared helpers for byte arrays, text, reflection, XML reading and diagnostics. Every
 * label and message text is fetched through Decode from StringTable and ValueTable rather than
 * written inline. The byte helpers handle hex text, reversed byte order for BinaryReader and
 * BinaryWriter, repeating-key XOR and random fill. The Describe methods build DiagnosticSection
 * trees from exceptions, assemblies, processes and modules. The process and assembly reports
 * swallow failures from properties that can throw, so a partial report comes back instead of an
 * exception.
 */
namespace DrabeRelCode.Extensions {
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

    internal static class CommonExtensions {

        /// <summary>
        /// Looks up entry id in StringTable and turns it into text with the ValueTable value for
        /// key; each error message, label and separator in this class comes from here.
        /// </summary>
        private static string Decode(int id, int key) {
            return TextDecoder.Decode(StringTable.Read("", id), ValueTable.Get(key));
        }

        /// <summary>
        /// Writes the low nibble of each byte before the high nibble, so the output is two chars
        /// per byte but not in the usual order: for byte 0x3A the first char is the letter for 10
        /// and the second is '3'. A null array gives an empty string.
        /// </summary>
        internal static string ToHex(byte[] data, bool alternateLetters) {
            if (data == null) {
                return string.Empty;
            }
            char[] result = new char[data.Length * 2];
            int position = 0;
            for (int index = 0; index < data.Length; index++) {
                byte current = data[index];
                result[position++] = ToHexDigit(current & 0x0F, alternateLetters);
                result[position++] = ToHexDigit(current >> 4, alternateLetters);
            }
            return new string(result);
        }

        /// <summary>
        /// Digits 0 to 9 map to '0' to '9'; values 10 to 15 are offset from a base char read from
        /// ValueTable, and alternateLetters picks which of the two base chars is used.
        /// </summary>
        private static char ToHexDigit(int value, bool alternateLetters) {
            if (value >= 0 && value <= 9) {
                return (char)(value + '0');
            }
            return (char)(value - 10 + (alternateLetters ? ValueTable.Get(155) : ValueTable.Get(238)));
        }

        public static byte[] ReadReversedBytes(BinaryReader reader, int count) {
            // ReadBytes returns fewer bytes than asked for when the stream ends early, so the
            // length check turns a short read into an InvalidOperationException instead of
            // reversing a partial value.
            byte[] bytes = reader.ReadBytes(count);
            if (bytes.Length != count) {
                throw new InvalidOperationException(Decode(63455, 1158));
            }
            Array.Reverse(bytes);
            return bytes;
        }

        public static void WriteReversedBytes(BinaryWriter writer, byte[] data) {
            // Clones the array first so the caller's data keeps its order after the reversal.
            byte[] bytes = (byte[])data.Clone();
            Array.Reverse(bytes);
            writer.Write(bytes);
        }

        /// <summary>
        /// The key repeats over the range: with a key of length 3, index 4 uses key[1]. Only
        /// data[offset] to data[offset + count - 1] change; an empty key divides by zero, and a
        /// range past the array end throws.
        /// </summary>
        public static void XorWithKey(byte[] data, byte[] key, int offset, int count) {
            int keyLength = key.Length;
            for (int index = 0; index < count; index++) {
                data[index + offset] ^= key[index % keyLength];
            }
        }

        public static byte[] CreateRandomBytes(int count) {
            byte[] bytes = new byte[count];
            new RandomSource().NextBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// Not an extension method, unlike the generic overload below; both treat null and a
        /// zero-length array the same way.
        /// </summary>
        public static bool IsNullOrEmpty(byte[] data) {
            if (data == null) {
                return true;
            }
            return data.Length == 0;
        }

        public static bool IsNullOrEmpty<T>(this T[] array) {
            if (array == null) {
                return true;
            }
            return array.Length == 0;
        }

        /// <summary>
        /// A null or empty pattern list means no filter, so every value matches.
        /// </summary>
        public static bool MatchesAny(List<string> patterns, string value, StringComparison comparison) {
            if (patterns == null || patterns.Count == 0) {
                return true;
            }
            foreach (string pattern in patterns) {
                Regex regex = null;
                // A regex is built only for entries PatternRegex accepts as patterns. It ignores
                // case for any comparison other than Ordinal, and it is rebuilt on every call.
                if (PatternRegex.IsPattern(pattern)) {
                    if (comparison != StringComparison.Ordinal) {
                        regex = new PatternRegex(pattern, RegexOptions.IgnoreCase);
                    } else {
                        regex = new PatternRegex(pattern);
                    }
                }
                // An exact match under the given comparison is tried before the regex, so plain
                // names match even when they are not patterns.
                if (string.Equals(pattern, value, comparison)) {
                    return true;
                }
                if (regex != null && regex.IsMatch(value)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Computed only from the chars, so the result does not depend on the runtime's string
        /// hashing. Null and empty text both return the same fixed ValueTable value.
        /// </summary>
        public static int GetStableHash(string text) {
            if (string.IsNullOrEmpty(text)) {
                return ValueTable.Get(1159);
            }
            int hash = 0;
            int shift = 0;
            for (int index = 0; index < text.Length; index++) {
                int current = text[index];
                // The shift cycles through 1 up to one less than the ValueTable modulus, then
                // wraps back to 0.
                shift = (shift + 1) % ValueTable.Get(75);
                // By C# precedence the shifts bind first and ^ binds before |, so each char adds
                // (c << s) | ((c >> s) ^ K) into the running XOR.
                hash ^= current << (shift & ValueTable.Get(100)) | current >> (shift & ValueTable.Get(100)) ^ ValueTable.Get(1160);
            }
            return hash;
        }

        public static Guid CreateGuid(string text) {
            // The hasher is seeded with text.GetHashCode() before the UTF-8 bytes are fed in. Null
            // text throws a NullReferenceException here.
            GuidHasher hasher = new GuidHasher(text.GetHashCode());
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            hasher.Append(bytes, 0, bytes.Length);
            return hasher.ToGuid();
        }

        /// <summary>
        /// An empty string has no non-whitespace char, so it returns true just like null.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string text) {
            if (text == null) {
                return true;
            }
            for (int index = 0; index < text.Length; index++) {
                if (!char.IsWhiteSpace(text[index])) {
                    return false;
                }
            }
            return true;
        }

        public static string Shorten(string text, int maxLength) {
            if (text == null) {
                return null;
            }
            // Trimming happens before the length test, so surrounding spaces never count toward
            // maxLength. The suffix is added after the cut, so the result can be longer than
            // maxLength by the suffix length: "  abcdef " with 3 gives "abc" plus the suffix. A
            // negative maxLength makes Substring throw.
            text = text.Trim();
            if (text.Length > maxLength) {
                text = text.Substring(0, maxLength) + Decode(57812, 1161);
            }
            return text;
        }

        /// <summary>
        /// Lowers only the first char. "Name" becomes "name", while "IDValue" stays as it is
        /// because its second char is upper case; that keeps leading acronyms intact.
        /// </summary>
        public static string ToCamelCase(string text) {
            if (string.IsNullOrEmpty(text) || char.IsLower(text, 0)) {
                return text;
            }
            if (text.Length > 1 && char.IsUpper(text, 1)) {
                return text;
            }
            char first = char.ToLowerInvariant(text[0]);
            return string.Concat(first.ToString(), text.Substring(1));
        }

        internal static object CreateInstance(Type type) {
            return CreateInstance(type, null);
        }

        /// <summary>
        /// With null arguments, Activator uses the public parameterless constructor.
        /// </summary>
        internal static object CreateInstance(Type type, object[] arguments) {
            if (type == null) {
                throw new ArgumentNullException(Decode(63163, 1162));
            }
            return Activator.CreateInstance(type, arguments);
        }

        /// <summary>
        /// Returns null when the attribute is absent; Attribute.GetCustomAttribute throws
        /// AmbiguousMatchException when more than one is applied.
        /// </summary>
        internal static Attribute GetAttribute(Type type, Type attributeType, bool inherit = false) {
            return Attribute.GetCustomAttribute(type, attributeType, inherit);
        }

        internal static byte[] GetPublicKey(Type type) {
            if (type == null) {
                throw new ArgumentNullException(Decode(58604, 1163));
            }
            return GetPublicKey(type.Assembly);
        }

        /// <summary>
        /// Returns null both for an assembly without a public key and for a key whose length
        /// differs from the ValueTable value, so callers only ever see a key of that one length.
        /// </summary>
        internal static byte[] GetPublicKey(Assembly assembly) {
            if (assembly == null) {
                throw new ArgumentNullException(Decode(62209, 1164));
            }
            byte[] publicKey = assembly.GetName().GetPublicKey();
            if (!IsValidPublicKey(publicKey)) {
                return null;
            }
            return publicKey;
        }

        private static bool IsValidPublicKey(byte[] publicKey) {
            if (publicKey == null) {
                return false;
            }
            return publicKey.Length == ValueTable.Get(736);
        }

        /// <summary>
        /// Looks only at the first direct child with that name; a missing child gives null, while
        /// an empty child gives an empty string.
        /// </summary>
        public static string GetElementValue(this XElement element, string name) {
            XElement child = element.Element(name);
            if (child != null) {
                return child.Value;
            }
            return null;
        }

        public static byte[] GetElementBytes(this XElement element, string name) {
            XElement child = element.Element(name);
            if (child != null) {
                return GetBytes(child);
            }
            return null;
        }

        /// <summary>
        /// XElement.Value is never null, so an empty element yields an empty array, and text that
        /// is not Base64 throws FormatException.
        /// </summary>
        public static byte[] GetBytes(this XElement element) {
            string value = element.Value;
            if (value != null) {
                return Convert.FromBase64String(value);
            }
            return null;
        }

        public static string GetAttributeValue(this XElement element, string name) {
            XAttribute attribute = element.Attribute(name);
            if (attribute != null) {
                return attribute.Value;
            }
            return null;
        }

        /// <summary>
        /// Parses with the current culture and the DateTimeStyles from ValueTable. Any parse
        /// failure is swallowed, so a bad value looks the same as a missing attribute.
        /// </summary>
        public static DateTime? GetAttributeDate(this XElement element, string name) {
            XAttribute attribute = element.Attribute(name);
            try {
                if (attribute != null) {
                    return DateTime.Parse(attribute.Value, null, (DateTimeStyles)ValueTable.Get(51));
                }
            } catch (Exception) {
            }
            return null;
        }

        public static string FormatDate(DateTime date) {
            return XmlConvert.ToString(date, Decode(59078, 1165));
        }

        /// <summary>
        /// Inner exceptions are flattened into one list rather than nested: for A wrapping B
        /// wrapping C, A's section lists B and C.
        /// </summary>
        public static DiagnosticSection DescribeException(Exception exception, bool includeInner = true, bool includeStackTrace = true) {
            DiagnosticSection result = new DiagnosticSection();
            result.Add(Decode(59468, 1166), exception.GetType().FullName);
            result.Add(Decode(58828, 1167), exception.Source);
            result.Add(Decode(62075, 1168), exception.Message);
            if (includeStackTrace) {
                result.Add(Decode(63052, 1169), SplitLines(exception.StackTrace));
            }
            if (includeInner && exception.InnerException != null) {
                List<DiagnosticNode> inner = new List<DiagnosticNode>();
                for (Exception current = exception.InnerException; current != null; current = current.InnerException) {
                    // Each inner entry is built with includeInner false, so deeper causes are not
                    // repeated inside it. Stack traces are always included for inner entries,
                    // whatever the caller asked for the outer one.
                    inner.Add((DiagnosticNode)DescribeException(current, false, true));
                }
                result.Add(Decode(61535, 1170), inner.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Returns null for a missing stack trace and drops empty pieces between the two
        /// separators.
        /// </summary>
        private static string[] SplitLines(string text) {
            if (string.IsNullOrEmpty(text)) {
                return null;
            }
            string[] separators = new string[2];
            separators[0] = Decode(57678, 1171);
            separators[1] = Decode(58349, 1172);
            return text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        }

        public static DiagnosticSection DescribeAssembly(Assembly assembly) {
            DiagnosticSection result = new DiagnosticSection();
            result.Add(Decode(61914, 1173), assembly.FullName);
            // Assemblies with no file Location are skipped here. A failure reading the file's
            // version info leaves that entry out without stopping the report.
            if (!string.IsNullOrEmpty(assembly.Location)) {
                try {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                    result.AddText(Decode(60410, 1174), versionInfo.FileVersion);
                } catch (Exception) {
                }
            }
            result.Add(Decode(63012, 1175), assembly.IsFullyTrusted);
            return result;
        }

        /// <summary>
        /// Only the properties inside the try block are guarded; exceptions from the others reach
        /// the caller.
        /// </summary>
        public static DiagnosticSection DescribeProcess(Process process, bool includeModules = false) {
            DiagnosticSection result = new DiagnosticSection();
            result.Add(Decode(61187, 1176), process.SessionId);
            result.AddText(Decode(58229, 1177), process.ProcessName);
            result.Add(Decode(59159, 1178), process.Id);
            if (process.MainModule != null) {
                ProcessModule mainModule = process.MainModule;
                result.AddText(Decode(62230, 1179), mainModule.FileName);
                FileVersionInfo versionInfo = mainModule.FileVersionInfo;
                result.AddText(Decode(59419, 1180), versionInfo != null ? versionInfo.FileVersion : null);
            }
            if (process.StartInfo != null) {
                ProcessStartInfo startInfo = process.StartInfo;
                result.AddText(Decode(57954, 1181), startInfo.Arguments);
                result.AddText(Decode(63526, 1182), startInfo.UserName);
                result.AddText(Decode(57392, 1183), startInfo.WorkingDirectory);
            }
            result.AddText(Decode(62407, 1184), process.MainWindowTitle);
            result.Add(Decode(60579, 1185), process.Threads.Count);
            result.Add(Decode(63218, 1186), process.HandleCount);
            result.Add(Decode(60291, 290), process.Responding);
            result.Add(Decode(60017, 1187), process.BasePriority);
            try {
                result.Add(Decode(60863, 1188), process.PriorityClass);
                result.Add(Decode(58867, 1189), process.StartTime);
                result.Add(Decode(58827, 1190), process.HasExited);
                // ExitCode and ExitTime are read only after HasExited reports true, because
                // Process throws for them while the process runs.
                if (process.HasExited) {
                    result.Add(Decode(59350, 1191), process.ExitCode);
                    result.Add(Decode(61837, 1192), process.ExitTime);
                }
                result.Add(Decode(57553, 1193), process.TotalProcessorTime);
                result.Add(Decode(59650, 1194), process.UserProcessorTime);
            } catch (Exception) {
            }
            result.Add(Decode(59215, 1195), process.PrivateMemorySize64);
            result.Add(Decode(60065, 1196), process.PagedMemorySize64);
            result.Add(Decode(57643, 476), process.PeakPagedMemorySize64);
            result.Add(Decode(62637, 1197), process.VirtualMemorySize64);
            result.Add(Decode(61446, 1198), process.WorkingSet64);
            result.Add(Decode(57347, 1130), process.PeakWorkingSet64);
            result.Add(Decode(62739, 898), process.PeakVirtualMemorySize64);
            // Returns early when modules are not requested, so the module list is absent rather
            // than empty.
            if (!includeModules || process.Modules == null) {
                return result;
            }
            ProcessModuleCollection modules = process.Modules;
            List<DiagnosticNode> moduleList = new List<DiagnosticNode>();
            for (int index = 0; index < modules.Count; index++) {
                ProcessModule module = modules[index];
                try {
                    // The main module is already described above, so it is left out of the list. A
                    // module whose description throws is skipped and the loop goes on.
                    if ((object)module != (object)process.MainModule) {
                        moduleList.Add((DiagnosticNode)DescribeModule(module));
                    }
                } catch {
                }
            }
            result.Add(Decode(57995, 1199), moduleList);
            return result;
        }

        public static DiagnosticSection DescribeModule(ProcessModule module) {
            DiagnosticSection result = new DiagnosticSection();
            result.Add(Decode(62676, 1200), module.FileName);
            FileVersionInfo versionInfo = module.FileVersionInfo;
            result.AddText(Decode(61146, 1201), versionInfo != null ? versionInfo.FileVersion : null);
            // The base address is formatted with a format string and a prefix, both read through
            // Decode.
            result.AddText(Decode(62704, 1202), string.Concat(Decode(62344, 1203), module.BaseAddress.ToString(Decode(62812, 1204))));
            return result;
        }
    }
}
