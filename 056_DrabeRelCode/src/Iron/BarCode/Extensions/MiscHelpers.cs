using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Shared helpers for the data folder, environment checks, string handling and AES text
    /// encryption.
    /// </summary>
    internal static class MiscHelpers
    {
        /// <summary>
        /// Returns the per-user data folder, with each entry of subFolders nested in list order. An
        /// empty list gives the base data folder. A null list throws when the foreach starts.
        /// </summary>
        public static string GetDataDirectory(List<string> subFolders)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataDirectory;
            // If the application-data folder does not exist, its path is still used, and
            // CreateDirectory below builds it.
            if (Directory.Exists(folderPath))
            {
                // A read-only application-data folder is swapped for the temp folder before the
                // data folder name is appended.
                bool isReadOnly = (File.GetAttributes(folderPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                if (isReadOnly)
                {
                    Logger.Log("Program has no access to write in attempted folder: " + folderPath, ConsoleColor.Yellow);
                    folderPath = Path.GetTempPath();
                    Logger.Log("Attempting to write to temporary folder: " + folderPath, ConsoleColor.Yellow);
                }
            }
            dataDirectory = System.IO.Path.Combine(folderPath, DataFolderName);
            foreach (string subFolder in subFolders)
            {
                dataDirectory = System.IO.Path.Combine(dataDirectory, subFolder);
            }
            // Returning early skips both the creation attempt and its log line when the folder is
            // already there.
            if (System.IO.Directory.Exists(dataDirectory))
            {
                return dataDirectory;
            }
            try
            {
                System.IO.Directory.CreateDirectory(dataDirectory);
                Logger.Log("Created new data directory: " + dataDirectory, ConsoleColor.Yellow);
                return dataDirectory;
            }
            catch (Exception ex)
            {
                // Any creation failure returns the bare temp folder, not a nested path. Callers
                // can therefore get a folder that lacks the subfolders they asked for.
                Logger.Log("An exception occurred trying to create a data directory: [" + dataDirectory + "] : " + ex.Message + "\nDefauliting to using the temporary folder.", ConsoleColor.Yellow);
                return Path.GetTempPath();
            }
        }
        /// <summary>
        /// Single-folder form of the list overload.
        /// </summary>
        public static string GetDataDirectory(string subFolder)
        {
            return MiscHelpers.GetDataDirectory(new List<string>
            {
                subFolder
            });
        }
        /// <summary>
        /// True when a debugger is attached or the domain's friendly name ends with the checked
        /// marker.
        /// </summary>
        public static bool IsDebuggerOrToolAttached()
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                Logger.Log("Debugger is attached. This appears to be an anlysis tool and should be terminated from production.", ConsoleColor.Yellow);
                return true;
            }
            // A successful name check returns its result directly. Only when reading the name
            // throws does execution reach the log line and the false result below.
            try
            {
                string friendlyName = AppDomain.CurrentDomain.FriendlyName;
                return friendlyName.EndsWith(orrbkm.jcomod(8050), StringComparison.InvariantCulture);
            }
            catch
            {
            }
            Logger.Log("Project may be an analysis tool.", ConsoleColor.Yellow);
            return false;
        }
        /// <summary>
        /// Wider check than IsDebuggerOrToolAttached. It also inspects the command line and several
        /// environment settings. Checks run in order, and the first match returns true.
        /// </summary>
        public static bool IsAnalysisEnvironment()
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                return true;
            }
            // Failures while reading the domain name or command line are swallowed, so the
            // environment-variable checks below still run.
            try
            {
                bool isToolProcess = AppDomain.CurrentDomain.FriendlyName.EndsWith(orrbkm.jcomod(7945), StringComparison.InvariantCulture) || MiscHelpers.ContainsSubstring(AppDomain.CurrentDomain.FriendlyName, orrbkm.jcomod(8179), StringComparison.InvariantCulture) || MiscHelpers.ContainsSubstring(Environment.CommandLine, orrbkm.jcomod(8179), StringComparison.InvariantCulture);
                if (isToolProcess)
                {
                    return true;
                }
            }
            catch
            {
            }
            string additionalDeps = Environment.GetEnvironmentVariable("DOTNET_ADDITIONAL_DEPS");
            string sharedStore = Environment.GetEnvironmentVariable("DOTNET_SHARED_STORE");
            // Either variable matching the store path counts, compared without regard to case.
            bool isRazorStore = string.Equals(additionalDeps, "/.razor.nuget/packages/.store//razor", StringComparison.InvariantCultureIgnoreCase) || string.Equals(sharedStore, "/.razor.nuget/packages/.store//razor", StringComparison.InvariantCultureIgnoreCase);
            bool result;
            if (isRazorStore)
            {
                result = true;
            }
            else
            {
                // The variable must equal "1" exactly. The marker file is checked at a fixed
                // absolute path.
                bool isRemoteDebugging = Environment.GetEnvironmentVariable("USING_VSPY") == "1" || File.Exists("/visual_studio_remote_debugging_runtime_extensions/cpu_arch.txt");
                if (isRemoteDebugging)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// True if the text contains either marker. Throws if text is null.
        /// </summary>
        public static bool ContainsToolMarker(string text)
        {
            return text.IndexOf(orrbkm.jcomod(6160), StringComparison.InvariantCulture) != -1 || text.IndexOf(orrbkm.jcomod(6399), StringComparison.InvariantCulture) != -1;
        }
        /// <summary>
        /// Replaces only the first ordinal match. When oldValue is empty, IndexOf returns 0 and
        /// newValue is put in front of the text.
        /// </summary>
        public static string ReplaceFirst(string text, string oldValue, string newValue)
        {
            var index = text.IndexOf(oldValue, StringComparison.InvariantCulture);
            if (index >= 0)
            {
                return text.Substring(0, index) + newValue + text.Substring(index + oldValue.Length);
            }
            return text;
        }
        /// <summary>
        /// Uppercases and trims before replacing, so the replacement sees the uppercased text.
        /// </summary>
        public static string ToNormalizedKey(this string text)
        {
            return text.ToUpperInvariant().Trim().Replace(orrbkm.jcomod(6365), orrbkm.jcomod(6333));
        }
        public static string ToEncodedString(double value)
        {
            return orrbcn.qiavte(System.BitConverter.GetBytes(value), false);
        }
        /// <summary>
        /// A null value throws ArgumentNullException. A null text throws from IndexOf.
        /// </summary>
        public static bool ContainsSubstring(this string text, string value, StringComparison comparison)
        {
            if (value != null)
            {
                return text.IndexOf(value, comparison) != -1;
            }
            throw new ArgumentNullException(orrbkm.jcomod(6296));
        }
        /// <summary>
        /// Output layout is IV followed by ciphertext. A fresh random IV per call means the same
        /// input encrypts differently each time. Decrypt depends on this layout.
        /// </summary>
        public static byte[] Encrypt(string plainText)
        {
            using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = System.Convert.FromBase64String(EncryptionKey);
                aes.GenerateIV();
                byte[] iv = aes.IV;
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                {
                    using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, aes.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
                        cryptoStream.Write(bytes, 0, bytes.Length);
                        // The final padded block must be flushed before the stream contents are
                        // read, or the last block is lost.
                        cryptoStream.FlushFinalBlock();
                        byte[] array = new byte[iv.Length + memoryStream.ToArray().Length];
                        Array.Copy(iv, array, iv.Length);
                        Array.Copy(memoryStream.ToArray(), 0, array, iv.Length, memoryStream.ToArray().Length);
                        return array;
                    }
                }
            }
        }
        public static string EncryptToBase64(string plainText)
        {
            return System.Convert.ToBase64String(MiscHelpers.Encrypt(plainText));
        }
        /// <summary>
        /// Expects the layout Encrypt produces: a leading IV of the computed length, then
        /// ciphertext. Input shorter than the IV makes the array length negative and throws.
        /// </summary>
        public static string Decrypt(byte[] cipherData)
        {
            string result;
            using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = System.Convert.FromBase64String(EncryptionKey);
                byte[] iv = new byte[aes.BlockSize / orrbkn.jcomog(20)];
                byte[] cipherText = new byte[cipherData.Length - iv.Length];
                Array.Copy(cipherData, iv, iv.Length);
                Array.Copy(cipherData, iv.Length, cipherText, 0, cipherText.Length);
                aes.IV = iv;
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(cipherText))
                {
                    using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, aes.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read))
                    {
                        using (System.IO.StreamReader streamReader = new System.IO.StreamReader(cryptoStream))
                        {
                            result = streamReader.ReadToEnd();
                        }
                    }
                }
            }
            return result;
        }
        public static string DecryptFromBase64(string cipherText)
        {
            return MiscHelpers.Decrypt(System.Convert.FromBase64String(cipherText));
        }
        /// <summary>
        /// Replacements apply in dictionary order. Later entries act on text already changed by
        /// earlier ones, so overlapping keys can chain.
        /// </summary>
        public static string ReplaceAll(this string text, Dictionary<string, string> replacements)
        {
            foreach (KeyValuePair<string, string> keyValuePair in replacements)
            {
                text = text.Replace(keyValuePair.Key, keyValuePair.Value);
            }
            return text;
        }
        /// <summary>
        /// Returns the text still needed to end the input with the marker. An empty result means it
        /// already ends that way.
        /// </summary>
        public static string GetMissingEnding(string text)
        {
            if (!text.Contains(orrbkm.jcomod(6288)))
            {
                return orrbkm.jcomod(6288);
            }
            if (!text.EndsWith(orrbkm.jcomod(6288)))
            {
                return orrbkm.jcomod(6504);
            }
            return "";
        }
        /// <summary>
        /// Returns a fixed string for null. Otherwise it hashes the UTF-8 bytes with SHA-256 and
        /// formats the result with the input length, so the text itself is not exposed.
        /// </summary>
        public static string ToSafeFingerprint(string text)
        {
            if (text == null)
            {
                return orrbkm.jcomod(6508);
            }
            string result;
            using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                StringBuilder stringBuilder = new StringBuilder(orrbkn.jcomog(56));
                // SHA-256 yields 32 bytes, so the loop count must stay at or below 32 or indexing
                // hash throws.
                for (int i = 0; i < orrbkn.jcomog(81); i++)
                {
                    stringBuilder.Append(hash[i].ToString(orrbkm.jcomod(6519), System.Globalization.CultureInfo.InvariantCulture));
                }
                result = string.Format(orrbkm.jcomod(6474), text.Length, stringBuilder);
            }
            return result;
        }
        /// <summary>
        /// Returns an already-resolved summary when one exists. A key with too few separated parts
        /// comes back unchanged.
        /// </summary>
        public static string GetKeySummary(string key)
        {
            if (orrbcw.ljskxq(key, out string text))
            {
                return text;
            }
            string[] parts = key.Split(new char[]
            {
                (char)orrbkn.jcomog(95)
            });
            if (parts.Length < orrbkn.jcomog(4))
            {
                return key;
            }
            string[] summaryParts = new string[orrbkn.jcomog(3)];
            // Every 's' and 'S' is removed from each chosen part after trimming.
            summaryParts[0] = parts[0].Trim().Replace("s", "").Replace("S", "");
            summaryParts[1] = parts[parts.Length - orrbkn.jcomog(0)].Trim().Replace("s", "").Replace("S", "");
            summaryParts[2] = parts[parts.Length - orrbkn.jcomog(2)].Trim().Replace("s", "").Replace("S", "");
            string[] value = summaryParts;
            return string.Join(orrbkm.jcomod(6404), value);
        }
        private static readonly string EncryptionKey = orrbkm.jcomod(6635);
        private static readonly string DataFolderName = orrbkm.jcomod(6584);
        private const int DefaultLength = 12;
    }
}
