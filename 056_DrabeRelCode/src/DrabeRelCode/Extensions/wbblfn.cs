using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using DrabeRelCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     Extended utility for string, enumerable types.
    /// </summary>
    internal static class wbblfn
    {
        /// <summary>
        ///     Converts source byte array to a string representation with two digit characters per byte.
        /// </summary>
        /// <param name="source">Source byte array to convert.</param>
        /// <param name="upperCase">
        ///     True to use upper case letters for digits above nine; otherwise, false.
        /// </param>
        /// <returns>
        ///     String converted from <paramref name="source"/>, or an empty string if it is null.
        /// </returns>
        internal static string glwcnb(byte[] source, bool upperCase)
        {
            if (source == null)
            {
                return string.Empty;
            }

            var result = new char[source.Length * 2];
            for (int index = 0, position = 0; index < source.Length; index++)
            {
                byte value = source[index];
                result[position++] = ToDigit(value >> wbbqdx.ivdtqr(10), upperCase);
                result[position++] = ToDigit(value & wbbqdx.ivdtqr(85), upperCase);
            }

            return new string(result);
        }

        private static char ToDigit(int value, bool upperCase)
        {
            if (value >= 0 && value <= wbbqdx.ivdtqr(76))
            {
                return (char)(value + wbbqdx.ivdtqr(47));
            }

            return (char)(value - wbbqdx.ivdtqr(15) + (upperCase ? wbbqdx.ivdtqr(155) : wbbqdx.ivdtqr(238)));
        }

        /// <summary>
        ///     Reads big endian formatted value from binary reader.
        /// </summary>
        /// <param name="reader">Binary reader.</param>
        /// <param name="count">Count of bytes to read.</param>
        /// <returns>
        ///     Byte array of <paramref name="count"/> from <paramref name="reader"/>.
        /// </returns>
        public static byte[] glwcnd(BinaryReader reader, int count)
        {
            var buffer = reader.ReadBytes(count);
            if (buffer.Length != count)
            {
                throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("ससची||चफकर19>ऄऋक$श\"ऄ़!$ #", 61591), wbbqdx.ivdtqr(1158)));
            }

            Array.Reverse(buffer);
            return buffer;
        }

        /// <summary>
        ///     Writes big endian formatted value to binary writer.
        /// </summary>
        /// <param name="writer">Binary writer.</param>
        /// <param name="source">Source byte array to write.</param>
        public static void glwcne(BinaryWriter writer, byte[] source)
        {
            var buffer = (byte[])source.Clone();
            Array.Reverse(buffer);
            writer.Write(buffer);
        }

        /// <summary>
        ///     Performs encryption / decryption to <paramref name="source"/> with pseudo one time pad (PUTP) algorithm
        ///     over <paramref name="otp"/>.
        /// </summary>
        /// <param name="source">Source byte array to perform stream conversion.</param>
        /// <param name="otp">Key byte array, repeated over the converted range.</param>
        /// <param name="offset">Offset of <paramref name="source"/> to perform stream conversion.</param>
        /// <param name="count">Count of bytes from <paramref name="offset"/> to perform stream conversion.</param>
        public static void glwcnf(byte[] source, byte[] otp, int offset, int count)
        {
            int otpLength = otp.Length;
            for (int index = 0; index < count; index++)
            {
                source[index + offset] ^= otp[index % otpLength];
            }
        }

        /// <summary>
        ///     Creates a new byte array with <paramref name="count"/>. Array filled with random bytes.
        /// </summary>
        /// <param name="count">Length of byte array.</param>
        /// <returns>
        ///     Byte array with <paramref name="count"/> filled with random bytes.
        /// </returns>
        public static byte[] glwcng(int count)
        {
            var buffer = new byte[count];
            new wbbljc().NextBytes(buffer);
            return buffer;
        }

        /// <summary>
        ///     Checks whether byte array is null or empty.
        /// </summary>
        /// <param name="source">Source byte array.</param>
        /// <returns>
        ///     True if <paramref name="source"/> is null or has no elements; otherwise, false.
        /// </returns>
        public static bool glwcnh(byte[] source)
        {
            if (source == null)
                return true;
            return source.Length == 0;
        }

        /// <summary>
        ///     Checks whether target source is null or empty for array.
        /// </summary>
        /// <param name="source">Source array to check.</param>
        /// <returns>
        ///     True if source is null or empty; otherwise, FALSE.
        /// </returns>
        public static bool glwcni<a>(this a[] source)
        {
            if (source == null)
                return true;
            return source.Length == 0;
        }

        /// <summary>
        ///     Gets whether elements in <paramref name="source"/> matches the target
        ///     <paramref name="value"/>.
        /// </summary>
        /// <param name="source">Source array with type of <see cref="string"/>.</param>
        /// <param name="value">Target value to expect as a match.</param>
        /// <param name="comparisonType">String comparison choice between specifying regex type of options.</param>
        /// <returns>
        ///     True if <paramref name="source"/> is null or empty, or an element equals or matches
        ///     the given target <paramref name="value"/>; otherwise, false.
        /// </returns>
        public static bool glwcnj(List<string> source, string value, StringComparison comparisonType)
        {
            if (source == null || source.Count == 0)
            {
                return true;
            }

            foreach (var pattern in source)
            {
                Regex regex = null;
                if (wbblfo.rovott(pattern))
                {
                    if (comparisonType != StringComparison.Ordinal)
                    {
                        regex = new wbblfo(pattern, RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        regex = new wbblfo(pattern);
                    }
                }

                if (string.Equals(pattern, value, comparisonType))
                {
                    return true;
                }

                if (regex != null && regex.IsMatch(value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///     Checksum computation based on the characters of source.
        /// </summary>
        /// <param name="source">Source to compute the checksum of.</param>
        /// <returns>
        ///     Checksum of <paramref name="source"/>.
        /// </returns>
        public static int glwcnk(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return wbbqdx.ivdtqr(1159);
            }

            int hash = 0;
            int shift = 0;
            for (int index = 0; index < source.Length; index++)
            {
                int character = source[index];
                shift = (shift + 1) % wbbqdx.ivdtqr(79);
                hash ^= character << (shift & wbbqdx.ivdtqr(100)) | character >> (shift & wbbqdx.ivdtqr(100)) ^ wbbqdx.ivdtqr(1160);
            }

            return hash;
        }

        /// <summary>
        ///     Builds a new GUID deterministically derived from the entropy text.
        /// </summary>
        /// <param name="entropy">Entropy text to build new GUID.</param>
        /// <returns>
        ///     New generated <see cref="Guid"/> type of <paramref name="entropy"/>.
        /// </returns>
        public static Guid glwcnl(string entropy)
        {
            var hasher = new wbblgh(entropy.GetHashCode());
            var bytes = System.Text.Encoding.UTF8.GetBytes(entropy);
            hasher.wixhww(bytes, 0, bytes.Length);
            return hasher.wixhwx();
        }

        /// <summary>
        ///     Determines whether source is null or all characters in source are whitespace.
        /// </summary>
        /// <param name="source">Source text to check.</param>
        /// <returns>
        ///     True if <paramref name="source"/> is null or contains only whitespace; otherwise, false.
        /// </returns>
        public static bool glwcnm(string source)
        {
            if (source == null)
            {
                return true;
            }

            for (int index = 0; index < source.Length; index++)
            {
                if (!char.IsWhiteSpace(source[index]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///     Truncates text for length of defined.
        /// </summary>
        /// <param name="source">Source text to truncate.</param>
        /// <param name="length">Length to remain for <paramref name="source"/>.</param>
        /// <returns>
        ///     Target text, adapted by the length of <paramref name="length"/>.
        /// </returns>
        public static string glwcnn(string source, int length)
        {
            if (source == null)
            {
                return null;
            }

            source = source.Trim();
            if (source.Length > length)
            {
                source = source.Substring(0, length) + wbblpp.rdcboz(wbbqea.ivdtrb("+", 60694), wbbqdx.ivdtqr(1161));
            }

            return source;
        }

        /// <summary>
        ///     Formats an instance of first character of text to be lower case; in case of first character
        ///     is already lower case, the value is ignored.
        /// </summary>
        /// <param name="source">Source text to format.</param>
        /// <returns>
        ///     New format of <paramref name="source"/> with first character is lower case; otherwise,
        ///     <paramref name="source"/> if first character of value is lower case from begin, or if the
        ///     second character is upper case.
        /// </returns>
        public static string glwcno(string source)
        {
            if (string.IsNullOrEmpty(source)
                || char.IsLower(source, 0))
            {
                return source;
            }

            if (source.Length > 1
                && char.IsUpper(source, 1))
            {
                return source;
            }

            char first = char.ToLowerInvariant(source[0]);
            return first + source.Substring(1);
        }

        /// <summary>
        ///     Creates a default instance of the specified source with its parameterless constructor.
        /// </summary>
        /// <param name="source">Source type to get instance from.</param>
        /// <returns>
        ///     A new default instance of <paramref name="source"/>.
        /// </returns>
        internal static object glwcnp(Type source)
        {
            return glwcnq(source, null);
        }

        /// <summary>
        ///     Creates an instance of <paramref name="source"/> with <paramref name="arguments"/>
        /// .
        /// </summary>
        /// <param name="source">Source type to get instance from.</param>
        /// <param name="arguments">Arguments to instantly create <paramref name="source"/>.</param>
        /// <returns>
        ///     An instance of <paramref name="source"/>.
        /// </returns>
        internal static object glwcnq(Type source,
            object[] arguments)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("[\\\\PA;<[@C<=5=17;I>", 60953), wbbqdx.ivdtqr(1162)));
            }

            return Activator.CreateInstance(source, arguments);
        }

        /// <summary>
        ///     Gets a custom target attribute from the given type.
        /// </summary>
        /// <param name="source">Source type to get inner attribute from.</param>
        /// <param name="type">Target attribute type to get.</param>
        /// <param name="inherit">
        ///     True to search recursively in the inherit chain of given <paramref name="source"/>; otherwise, false.
        /// </param>
        /// <returns>
        ///     An instance of <see cref="Attribute"/> type to inner get from the given type.
        /// </returns>
        internal static Attribute glwcnr(Type source,
            Type type,
            bool inherit = false)
        {
            return Attribute.GetCustomAttribute(source, type, inherit);
        }

        /// <summary>
        ///     Gets the public key of the assembly that defines the given type.
        /// </summary>
        /// <param name="source">Source type to get byte array from.</param>
        /// <returns>
        ///     Byte array of the given type's assembly public key.
        /// </returns>
        internal static byte[] glwcns(Type source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("X_TSWLX_QU_XS_U]UQKLHW", 61636), wbbqdx.ivdtqr(1163)));
            }

            return glwcnt(source.Assembly);
        }

        /// <summary>
        ///     Gets a byte array from the given assembly. The byte array is the
        ///     public key of the assembly.
        /// </summary>
        /// <remarks>
        ///     If the given assembly does not have strong name, null will be returned.
        /// </remarks>
        /// <param name="source">Source assembly to get byte array from.</param>
        /// <returns>
        ///     Byte array of the given assembly's public key.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="source"/> is null reference.</exception>
        internal static byte[] glwcnt(Assembly source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("HVRURPLSWXW", 59407), wbbqdx.ivdtqr(1164)));
            }

            byte[] publicKey = source.GetName().GetPublicKey();
            if (!IsExpectedPublicKey(publicKey))
            {
                return null;
            }

            return publicKey;
        }

        private static bool IsExpectedPublicKey(byte[] publicKey)
        {
            return publicKey != null && publicKey.Length == wbbqdx.ivdtqr(736);
        }

        /// <summary>
        ///     Gets the target node by name and reads the value of it.
        /// </summary>
        /// <remarks>
        ///     Method first seeks for the given node by target name and reads its value.
        ///     If node does not exist, null is returned.
        /// </remarks>
        /// <param name="source">Xmlsource element.</param>
        /// <param name="name">Name of child elemen to search for.</param>
        /// <returns>
        ///     String value read from the node with given name. Or, null if the node by target name does not exist.
        /// </returns>
        public static string glwcnv(this XElement source,
            string name)
        {
            XElement result = source.Element(name);
            if (result != null)
            {
                return result.Value;
            }

            return null;
        }

        /// <summary>
        ///     Gets the target node by name and reads the value of it, returns value in byte array after conversion.
        /// </summary>
        /// <remarks>
        ///     Method first seeks for the given node by target name and reads its value. Then converts base64
        ///     string format to byte array. If node no has value or node does not exist, null is returned.
        /// </remarks>
        /// <param name="source">Xmlsource element.</param>
        /// <param name="name">Child name to seek for.</param>
        /// <returns>
        ///     Byte array read from the value of node from given name. Or null if the node by target name does not exist.
        /// </returns>
        public static byte[] glwcnw(this XElement source,
            string name)
        {
            XElement result = source.Element(name);
            if (result != null)
            {
                return result.glwcnx();
            }

            return null;
        }

        /// <summary>
        ///     Reads the value of the node, returns value in byte array after conversion.
        /// </summary>
        /// <param name="source">Source element.</param>
        /// <returns>
        ///     Byte array read from the value of the node. Or null if the value of the node is null.
        /// </returns>
        public static byte[] glwcnx(this XElement source)
        {
            string value = source.Value;
            if (value != null)
            {
                return Convert.FromBase64String(value);
            }

            return null;
        }

        /// <summary>
        ///     Gets an attribute from the target node by name and reads the value of it.
        /// </summary>
        /// <remarks>
        ///     Method seeks for the attribute by target name and returns its value.
        ///     If no attribute of that name is attached to the node, null is returned.
        /// </remarks>
        /// <param name="source">Xmlsource element.</param>
        /// <param name="name">Name of attribute of the current node.</param>
        /// <returns>
        ///     String value read from the attribute of the current node. Or, null if attribute of given name does not exist.
        /// </returns>
        public static string glwcny(this XElement source,
            string name)
        {
            XAttribute result = source.Attribute(name);
            if (result != null)
            {
                return result.Value;
            }

            return null;
        }

        /// <summary>
        ///     Gets an attribute from the target node by name and parses its value as a date.
        /// </summary>
        /// <remarks>
        ///     If no attribute of that name is attached to the node or its value cannot be parsed, null is returned.
        /// </remarks>
        /// <param name="source">Xmlsource element.</param>
        /// <param name="name">Name of attribute of the current node.</param>
        /// <returns>
        ///     Date read from the attribute of the current node. Or, null if attribute of given name does not exist.
        /// </returns>
        public static DateTime? glwcnz(this XElement source,
            string name)
        {
            XAttribute attribute = source.Attribute(name);
            DateTime? result;
            try
            {
                if (attribute != null)
                {
                    result = DateTime.Parse(attribute.Value, null, DateTimeStyles.AdjustToUniversal);
                    return result;
                }
            }
            catch (Exception)
            {
            }

            result = null;
            return result;
        }

        public static string glwcoa(DateTime value)
        {
            return XmlConvert.ToString(value, wbblpp.rdcboz(wbbqea.ivdtrb(";J<NNKXX", 57695), wbbqdx.ivdtqr(1165)));
        }

        /// <summary>
        ///     Gets a new debug info instance of the specified <paramref name="source"/> object.
        /// </summary>
        /// <param name="source">Source exception to get debug info from.</param>
        /// <param name="getInner">True to open recursive inner chain of the <paramref name="source"/>; otherwise, false.</param>
        /// <param name="includeStackTrace">True to include the stack trace; otherwise, false.</param>
        /// <returns>
        ///     A new debug info instance with formatted debug information from <paramref name="source"/>.
        /// </returns>
        public static wbblfi glwcob(Exception source,
            bool getInner = true,
            bool includeStackTrace = true)
        {
            var result = new wbblfi();
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("ןהעסש.௧௧௯ப;ய3௭௡க", 58477), wbbqdx.ivdtqr(1166)), source.GetType().FullName);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("?E1;J/EI>01?:/0,,/.!,--", 58680), wbbqdx.ivdtqr(1167)), source.Source);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("+58<9<-5;.1`", 60707), wbbqdx.ivdtqr(1168)), source.Message);

            if (includeStackTrace)
            {
                result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("&2:;1@?=94/4977:+69;=-=", 60635), wbbqdx.ivdtqr(1169)), SplitStackTrace(source.StackTrace));
            }

            if (!getInner || source.InnerException == null)
            {
                return result;
            }

            var innerInformation = new List<wbblff>();
            Exception inner = source.InnerException;
            while (inner != null)
            {
                innerInformation.Add((wbblff)glwcob(inner, false, true));
                inner = inner.InnerException;
            }

            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("2<BA9HHFLN8BB<5BHI>8", 62607), wbbqdx.ivdtqr(1170)), innerInformation.ToArray());
            return result;
        }

        private static string[] SplitStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
            {
                return null;
            }

            return stackTrace.Split(new string[]
                {
                    wbblpp.rdcboz(wbbqea.ivdtrb("5AEE<KL@noysx", 63341), wbbqdx.ivdtqr(1171)),
                    wbblpp.rdcboz(wbbqea.ivdtrb("9=A>BIGEMBC#", 60914), wbbqdx.ivdtqr(1172))
                }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        ///     Gets debug information from the given assembly.
        /// </summary>
        /// <param name="assembly">Target assembly to inspect for debug information.</param>
        /// <returns>
        ///     A debug information instance contains <paramref name="assembly"/> debug information.
        /// </returns>
        public static wbblfi glwcod(System.Reflection.Assembly assembly)
        {
            var result = new wbblfi();
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("+92?7/;=>:4?$", 58774), wbbqdx.ivdtqr(1173)), assembly.FullName);
            if (!string.IsNullOrEmpty(assembly.Location))
            {
                try
                {
                    var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                    result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("/=1/?<;8senrdy~", 59571), wbbqdx.ivdtqr(1174)),
                        versionInfo.FileVersion);
                }
                catch (Exception)
                {
                }
            }

            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb(".0846*;-5;1>2n<97{_dtgu", 60558), wbbqdx.ivdtqr(1175)), assembly.IsFullyTrusted);
            return result;
        }

        /// <summary>
        ///     Gets all debug information about the given process instance.
        /// </summary>
        /// <param name="process">Process to get debug information.</param>
        /// <param name="includeModules">
        ///     True to also return debug information of the loaded modules; otherwise, false.
        /// </param>
        /// <returns>
        ///     A debug information instance contains process debug information.
        /// </returns>
        public static wbblfi glwcoe(System.Diagnostics.Process process,
            bool includeModules = false)
        {
            var result = new wbblfi();
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("3:84=@KAOCR;3", 59962), wbbqdx.ivdtqr(1176)), process.SessionId);
            result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("$#--)00./.7,,-$,%( )", 60772), wbbqdx.ivdtqr(1177)), process.ProcessName);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("29C:GF", 62060), wbbqdx.ivdtqr(1178)), process.Id);

            if (process.MainModule != null)
            {
                ProcessModule mainModule = process.MainModule;
                result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("$&+!.\"!5#$\"&58 ,&", 63655), wbbqdx.ivdtqr(1179)), mainModule.FileName);
                FileVersionInfo versionInfo = mainModule.FileVersionInfo;
                result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("=31;`6172,0\"'.!&%", 58298), wbbqdx.ivdtqr(1180)), versionInfo != null ? versionInfo.FileVersion : null);
            }

            if (process.StartInfo != null)
            {
                ProcessStartInfo startInfo = process.StartInfo;
                result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("3797<24.-(=$\"  1>#$ *;: !$*", 57376), wbbqdx.ivdtqr(1181)), startInfo.Arguments);
                result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("=:;1?7<=, 6)'1&36/:", 60799), wbbqdx.ivdtqr(1182)), startInfo.UserName);
                result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("+76.98:-,98,<48/* 7:7", 61334), wbbqdx.ivdtqr(1183)), startInfo.WorkingDirectory);
            }

            result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("*61>9+05; 9.'. 84$73= >/", 63110), wbbqdx.ivdtqr(1184)), process.MainWindowTitle);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("3;;;:,8;__1]0<1:8", 61587), wbbqdx.ivdtqr(1185)), process.Threads.Count);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("''$%$#-/#\"*9-,.", 58170), wbbqdx.ivdtqr(1186)), process.HandleCount);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("'3$($*38\"'<(5%$", 62185), wbbqdx.ivdtqr(290)), process.Responding);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("1<73$ 9,3<$\"', ,!7", 60865), wbbqdx.ivdtqr(1187)), process.BasePriority);
            try
            {
                result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb(")$/ ',$+.?#'* '3.", 58267), wbbqdx.ivdtqr(1188)), process.PriorityClass);
                result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("(,),22-6>-4<5(1;<", 59842), wbbqdx.ivdtqr(1189)), process.StartTime);
                result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("8<8396)2;.ೱౣañॿ@c:9<8", 61585), wbbqdx.ivdtqr(1190)), process.HasExited);
                if (process.HasExited)
                {
                    result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("*61<30/(<<./0.2/%,", 61081), wbbqdx.ivdtqr(1191)), process.ExitCode);
                    result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("$;,0$;<;,</:=", 61762), wbbqdx.ivdtqr(1192)), process.ExitTime);
                }

                result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("58585.2*<=.-2)<:!4<== ?&(.", 62564), wbbqdx.ivdtqr(1193)), process.TotalProcessorTime);
                result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("%&#(\")%9$@#4'( <0.0", 59386), wbbqdx.ivdtqr(1194)), process.UserProcessorTime);
            }
            catch (Exception)
            {
            }

            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("$&+!.\"!7&$9<&:$=,&9", 59472), wbbqdx.ivdtqr(1195)), process.PrivateMemorySize64);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("%79:73$769)", 62819), wbbqdx.ivdtqr(1196)), process.PagedMemorySize64);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("*61>9+05; 9.'*=;", 62564), wbbqdx.ivdtqr(476)), process.PeakPagedMemorySize64);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("/04?3/66(9)9073*", 62165), wbbqdx.ivdtqr(1197)), process.VirtualMemorySize64);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("/04?3-,/+$$?9)%#0", 62277), wbbqdx.ivdtqr(1198)), process.WorkingSet64);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("*61>9+05; 9.'\"?!/", 61363), wbbqdx.ivdtqr(1130)), process.PeakWorkingSet64);
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("*61>9+05; 9.'*=;-/", 58059), wbbqdx.ivdtqr(898)), process.PeakVirtualMemorySize64);

            if (!includeModules || process.Modules == null)
            {
                return result;
            }

            ProcessModuleCollection modules = process.Modules;
            var processModuleDebugInformation = new List<wbblff>();
            for (int loopIndexOfModules = 0; loopIndexOfModules < modules.Count; loopIndexOfModules++)
            {
                ProcessModule module = modules[loopIndexOfModules];
                try
                {
                    if (!ReferenceEquals(module, process.MainModule))
                    {
                        processModuleDebugInformation.Add((wbblff)glwcof(module));
                    }
                }
                catch
                {
                }
            }

            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb(")$/ ',$+446>2<", 61727), wbbqdx.ivdtqr(1199)), processModuleDebugInformation);
            return result;
        }

        /// <summary>
        ///     Gets module debug information.
        /// </summary>
        /// <param name="module">Module to get debug information.</param>
        /// <returns>
        ///     A debug information instance contains <paramref name="module"/> debug information.
        /// </returns>
        public static wbblfi glwcof(System.Diagnostics.ProcessModule module)
        {
            var result = new wbblfi();
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("2;9/;HXV<KGNUY", 59824), wbbqdx.ivdtqr(1200)), module.FileName);
            FileVersionInfo versionInfo = module.FileVersionInfo;
            result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("1;<9\\\\````]5589IHT", 58328), wbbqdx.ivdtqr(1201)), versionInfo != null ? versionInfo.FileVersion : null);
            result.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb(".4086996;<\"<>8+#:=>.6\"", 61407), wbbqdx.ivdtqr(1202)),
                string.Concat(wbblpp.rdcboz(wbbqea.ivdtrb("", 57801), wbbqdx.ivdtqr(1203)),
                    module.BaseAddress.ToString(wbblpp.rdcboz(wbbqea.ivdtrb("", 58912), wbbqdx.ivdtqr(1204)))));
            return result;
        }
    }
}
