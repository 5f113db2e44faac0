using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static class StringExtension
    {
        //----------------------------------------------------------------------
        //	Binary related
        //----------------------------------------------------------------------
        /// <summary>
        /// Converts bytes to a hexadecimal string.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="lowerCase"></param>
        /// <returns>hex text, empty when bytes is null.</returns>
        internal static string ToHexString(byte[] bytes, bool lowerCase)
        {
            if (bytes == null)
                return string.Empty;

            char[] chars = new char[bytes.Length * 2];
            int index = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                byte value = bytes[i];
                chars[index++] = ToHexDigit(value >> 4, lowerCase);
                chars[index++] = ToHexDigit(value & 0x0F, lowerCase);
            }

            return new string(chars);
        }

        private static char ToHexDigit(int value, bool lowerCase)
        {
            if (value >= 0 && value <= 9)
                return (char)(value + '0');

            return (char)(value - 10 + (lowerCase ? 'a' : 'A'));
        }

        /// <summary>
        /// Reads the given number of bytes and returns them in reversed order.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte[] ReadReversed(BinaryReader reader, int count)
        {
            byte[] bytes = reader.ReadBytes(count);
            if (bytes.Length != count)
                throw new InvalidOperationException("Unexpected end of stream.");

            Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Writes a reversed copy of the given bytes.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="bytes"></param>
        public static void WriteReversed(BinaryWriter writer, byte[] bytes)
        {
            byte[] copy = (byte[])bytes.Clone();
            Array.Reverse(copy);
            writer.Write(copy);
        }

        /// <summary>
        /// XORs a range of data with a repeating key.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public static void Xor(byte[] data, byte[] key, int offset, int count)
        {
            int keyLength = key.Length;
            for (int i = 0; i < count; i++)
                data[i + offset] ^= key[i % keyLength];
        }

        /// <summary>
        /// Creates an array filled with random bytes.
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte[] GetRandomBytes(int count)
        {
            byte[] bytes = new byte[count];
            new RandomGenerator().NextBytes(bytes);
            return bytes;
        }

        //----------------------------------------------------------------------
        //	XML related
        //----------------------------------------------------------------------
        /// <summary>
        /// get txt value of given node.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="node"></param>
        /// <returns>inner text</returns>
        public static string GetString(this XElement self, string node)
        {
            XElement x = self.Element(node);
            return (x == null) ? null : x.Value;
        }

        /// <summary>
        /// retrive byte[] from xml. string encoded as base64 in xml.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="node"></param>
        /// <returns>byte array.</returns>
        public static byte[] GetBinary(this XElement self, string node)
        {
            XElement x = self.Element(node);
            return (x == null) ? null : GetBinary(x);
        }

        /// <summary>
        /// retrive byte[] from xml. string encoded as base64 in xml.
        /// </summary>
        /// <param name="self"></param>
        /// <returns>byte array.</returns>
        public static byte[] GetBinary(this XElement self)
        {
            var text = self.Value;
            return (text == null) ? null : Convert.FromBase64String(text);
        }

        /// <summary>
        /// retrive attribute value.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static string GetAttrString(this XElement self, string attr)
        {
            XAttribute a = self.Attribute(attr);
            return (a == null) ? null : a.Value;
        }

        /// <summary>
        /// retrive attribute as DateTime.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static DateTime? GetAttrDateTime(this XElement self, string attr)
        {
            XAttribute a = self.Attribute(attr);
            if (a != null)
                try
                {
                    return DateTime.Parse(a.Value, null, DateTimeStyles.RoundtripKind);
                }
                catch (Exception)
                {
                }
            return null;
        }

        /// <summary>
        /// DateTime to xml string.
        /// </summary>
        /// <remarks>
        /// 2.0 of XML Schema. same as standard ISO 8601.
        /// </remarks>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string ToXmlString(DateTime time)
        {
            return XmlConvert.ToString(time, "yyyy-MM-ddTHH:mm:ss.fffK");
        }

        //----------------------------------------------------------------------
        //	Exception related
        //----------------------------------------------------------------------
        /// <summary>
        /// Collect properties of exception and Retrieve them as a PropertyBag
        /// </summary>
        /// <param name="self"></param>
        /// <param name="all">include the inner exceptions.</param>
        /// <param name="basics">include type, source, message and stack trace.</param>
        /// <returns></returns>
        public static PropertyBag ToPropertyBag(Exception self, bool all = true, bool basics = true)
        {
            PropertyBag ret = new PropertyBag();

            if (basics)
            {
                ret.Put("ExceptionType", self.GetType().FullName);
                ret.Put("Source", self.Source);
                ret.Put("Message", self.Message);
                ret.Put("StackTrace", splitStackTrace(self.StackTrace));
            }
            if (all)
                if (self.InnerException != null)
                {
                    var bags = new List<PropertyValue>();
                    Exception inner = self.InnerException;
                    while (inner != null)
                    {
                        bags.Add((PropertyValue)StringExtension.ToPropertyBag(inner, false, true));
                        inner = inner.InnerException;
                    }
                    ret.Put("InnerExceptions", bags.ToArray());
                }

            return ret;
        }

        static string[] splitStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
                return null;

            string val = stackTrace;
            string[] split = new string[] { "\r\n", "\n" };

            return val.Split(split, StringSplitOptions.RemoveEmptyEntries);
        }

        //----------------------------------------------------------------------
        //	System.Diagnostics related
        //----------------------------------------------------------------------
        /// <summary>
        /// Retrieve properties of assembly
        /// </summary>
        /// <param name="asm"></param>
        /// <returns></returns>
        public static PropertyBag ToPropertyBag(Assembly asm)
        {
            PropertyBag ret = new PropertyBag();

            ret.Put("FullName", asm.FullName);

            ret.Put("GlobalAssemblyCache", asm.GlobalAssemblyCache);

            if (!string.IsNullOrEmpty(asm.Location))
                try
                {
                    var versionInfo = FileVersionInfo.GetVersionInfo(asm.Location);
                    ret.PutString("FileVersion", versionInfo.FileVersion);
                }
                catch (Exception)
                {
                }

            ret.Put("TrustLevel", asm.IsFullyTrusted);

            return ret;
        }

        /// <summary>
        /// Retrieve properties of Process.
        /// </summary>
        /// <param name="process"></param>
        /// <param name="detailed">include memory details and modules.</param>
        /// <returns></returns>
        public static PropertyBag ToPropertyBag(Process process, bool detailed = false)
        {
            PropertyBag ret = new PropertyBag();

            ret.Put("Id", process.Id);

            ret.Put("SessionId", process.SessionId);

            ret.PutString("ProcessName", process.ProcessName);

            if (process.MainModule != null)
            {
                ProcessModule mainModule = process.MainModule;
                ret.PutString("FileName", mainModule.FileName);
                ret.PutString("FileVersion", (mainModule.FileVersionInfo == null) ? null : mainModule.FileVersionInfo.FileVersion);
            }

            // command line
            if (process.StartInfo != null)
            {
                ProcessStartInfo startInfo = process.StartInfo;
                ret.PutString("Username", startInfo.UserName);
                ret.PutString("Arguments", startInfo.Arguments);
                ret.PutString("WorkingDirectory", startInfo.WorkingDirectory);
                ret.PutString("Domain", startInfo.Domain);
            }

            // Window title
            ret.PutString("MainWindowTitle", process.MainWindowTitle);

            ret.Put("Threads.Count", process.Threads.Count);

            ret.Put("HandleCount", process.HandleCount);

            ret.Put("Responding", process.Responding);

            ret.Put("BasePriority", process.BasePriority);      // Threadのプロセス優先度の基準

            try
            {
                ret.Put("PriorityClass", process.PriorityClass);

                // NOTE:ここから下は権限がいるので、権限が無いと例外発生します。
                ret.Put("HasExited", process.HasExited);
                ret.Put("StartTime", process.StartTime);

                if (process.HasExited)
                {
                    ret.Put("ExitCode", process.ExitCode);
                    ret.Put("ExitTime", process.ExitTime);
                }

                ret.Put("TotalProcessorTime", process.TotalProcessorTime);	// system and user
                ret.Put("UserProcessorTime", process.UserProcessorTime);	// in user mode
            }
            catch (Exception)
            {
            }


            // Memory
            ret.Put("PrivateMemorySize64", process.PrivateMemorySize64);

            if (detailed)
            {
                ret.Put("PeakWorkingSet64", process.PeakWorkingSet64);
                ret.Put("PagedMemorySize64", process.PagedMemorySize64);

                ret.Put("PeakPagedMemorySize64", process.PeakPagedMemorySize64);

                ret.Put("VirtualMemorySize64", process.VirtualMemorySize64);
                ret.Put("PeakVirtualMemorySize64", process.PeakVirtualMemorySize64);

                ret.Put("WorkingSet64", process.WorkingSet64);	//	現在の瞬間で物理メモリに展開されているサイズを返す。
            }

            if (detailed && process.Modules != null)
            {
                ProcessModuleCollection modules = process.Modules;
                List<PropertyValue> submodules = new List<PropertyValue>();
                for (int i = 0; i < modules.Count; i++)
                {
                    ProcessModule value = modules[i];
                    try
                    {
                        if (value != process.MainModule)
                            submodules.Add((PropertyValue)ToPropertyBag(value));
                    }
                    catch
                    {
                    }
                }
                ret.Put("Modules", submodules);
            }

            return ret;
        }

        /// <summary>
        /// Retrieve properties of ProcessModule.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public static PropertyBag ToPropertyBag(ProcessModule module)
        {
            PropertyBag ret = new PropertyBag();

            ret.Put("FileName", module.FileName);

            ret.PutString("FileVersion", (module.FileVersionInfo == null) ? null : module.FileVersionInfo.FileVersion);

            ret.PutString("BaseAddress", "0x" + module.BaseAddress.ToString("X8"));

            return ret;
        }

        //----------------------------------------------------------------------
        //	others
        //----------------------------------------------------------------------
        /// <summary>
        /// Derives a Guid from the given seed string.
        /// </summary>
        public static Guid ToGuid(string seed)
        {
            var hash = new GuidHash(seed.GetHashCode());
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(seed);
            hash.Append(bytes, 0, bytes.Length);
            return hash.ToGuid();
        }

        /// <summary>
        /// trim and cut to the specified length, appending "..." when cut.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(string value, int maxLength)
        {
            if (value == null)
                return null;

            // remove empty space
            var val = value.Trim();

            // from the begginning of string
            if (val.Length > maxLength)
                val = val.Substring(0, maxLength) + "...";

            return val;
        }

        /// <summary>
        /// Causes a string to start with a lower-case letter.
        /// </summary>
        /// <param name="value">the string that is to be acted upon.</param>
        /// <returns>the modified string.</returns>
        public static string CamelCase(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            if (char.IsLower(value, 0)) return value;
            if (value.Length == 1)
                return char.ToLowerInvariant(value[0]).ToString();

            // if next is capital too (an acronym), keep the string as is.
            if (char.IsUpper(value[1]))
                return value;

            var val = char.ToLowerInvariant(value[0]);
            return val + value.Substring(1);
        }

        /// <summary>
        /// Creates an instance of the specified type using its default constructor.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static object CreateInstance(Type type)
        {
            return StringExtension.CreateInstance(type, null);
        }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches
        /// the specified parameters.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        internal static object CreateInstance(Type type, object[] args)
        {
            if (type == null)
                throw new ArgumentNullException("Type is NULL.");

            return Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// Retrieves a custom attribute of a specified type that is applied to a specified type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="attributeType"></param>
        /// <param name="inherit"></param>
        /// <returns></returns>
        internal static System.Attribute GetAttribute(Type type, Type attributeType, bool inherit = false)
        {
            return System.Attribute.GetCustomAttribute(type, attributeType, inherit);
        }

        internal static byte[] GetPublicKeyToken(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type is NULL");

            return StringExtension.GetPublicKeyToken(type.Assembly);
        }

		internal static byte[] GetPublicKeyToken(Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly is NULL");

			byte[] publicKey = assembly.GetName().GetPublicKey();

			if (!IsPublicKeyBlob(publicKey))
				return null;


			return publicKey;
		}

        static bool IsPublicKeyBlob(byte[] value)
        {
            if (value != null)
            {
                return (value.Length == 160);
            }

            return false;
        }

        /// <summary>
        /// Checks whether the array is null or empty.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(byte[] value)
        {
            if (value == null)
                return (int.MinValue != 0);

            return (value.Length == 0);
        }

        /// <summary>
        /// Checks whether the array is null or empty.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEmpty<TSource>(this TSource[] value)
        {
            if (value == null)
                return int.MinValue != 0;

            return (value.Length == 0);
        }

        /// <summary>
        /// Checks whether the value equals or matches one of the given entries.
        /// An empty or missing list matches everything.
        /// </summary>
        /// <param name="SubfolderPaths"></param>
        /// <param name="value"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public static bool Contains(List<string> SubfolderPaths, string value, StringComparison option)
        {
            if (SubfolderPaths == null || SubfolderPaths.Count == 0)
                return int.MinValue != 0;

            foreach (string item in SubfolderPaths)
            {
                bool isRegex = PatternRegex.IsPattern(item);
                Regex regex = null;
                if (isRegex)
                {
                    if (option == StringComparison.Ordinal)
                    {
                        regex = new PatternRegex(item);
                    }
                    else
                    {
                        regex = new PatternRegex(item, RegexOptions.IgnoreCase);
                    }
                }

                if (string.Equals(item, value, option))
                    return int.MaxValue != 0;
                else if (regex != null && regex.IsMatch(value))
                    return int.MaxValue != 0;
            }

            return false;
        }


        /// <summary>
        /// Computes a simple hash value of the given name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int GetStableHash(string name)
        {
            int result = 0;

            if (string.IsNullOrEmpty(name))
            {
                return 1000;    // ERROR_CODE
            }
            else
            {
                for (int i1 = 0; i1 < name.Length; i1++)
                {
                    result ^= ((name[i1] << i1 % 16)
                     | (name[i1] >> i1 % 16));
                }
            }

            return result;
        }

        /// <summary>
        /// Checks whether the string is null or holds only white space.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNullOrWhiteSpace(string value)
        {
            if (value == null)
                return true;

            for (int i = 0; i < value.Length; i++)
            {
                if (!char.IsWhiteSpace(value[i]))
                    return false;
            }

            return true;
        }

	}//--------------------------------------------------------------------------

}
