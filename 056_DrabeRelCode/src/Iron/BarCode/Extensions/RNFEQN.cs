/*
 * Finds or creates a per-machine cache folder, detects a debugger or test host, matches and edits
 * strings, and encrypts or decrypts text with AES. ubumyx builds the cache path and ubumyy wraps
 * it for a single subfolder. ubumzf and ubumzh share the key in nktedk and form a pair: bytes from
 * ubumzf are laid out the way ubumzh expects to read them. ubumzg and ubumzi wrap that pair in
 * Base64 text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IronSoftware;

// ReSharper disable CompareOfFloatsByEqualityOperator

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Internal helper methods.
    /// </summary>
    static class rnfeqn
    {
        /// <summary>
        /// Base64 AES key used by both ubumzf and ubumzh, so text can only be decrypted with the
        /// key that encrypted it.
        /// </summary>
        private static readonly string nktedk = "<BASE64_AES_KEY_PLACEHOLDER>"; // Encryption Key

        //Folder's name we will use to create a directory on the machine
        private static readonly string nktedl = "Iron" + "Software";

        #region Cache manager **__DO NOT RENAME__**
        /// <summary>
        /// Creates a directory for caching **__DO NOT RENAME__**
        /// </summary>
        public static string ubumyx(List<string> xrmirj)
        {
            // Default Directory
            var baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // The read-only check runs only when the AppData folder exists; if it is missing, the
            // path is still built under it.
            if (Directory.Exists(baseFolder))
            {
                // Reads the folder's attributes through FileInfo; if the ReadOnly bit is set, the
                // base moves to the system temp folder.
                if ((new FileInfo(baseFolder).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    Logger.Log("Warning: Path \"" + baseFolder +
                               "\" is read-only, IronSoftware must move its TMP folder to another path!", ConsoleColor.DarkYellow);
                    baseFolder = Path.GetTempPath();
                    Logger.Log("Info: TMP Path relocated to: \"" + baseFolder + "\"!", ConsoleColor.DarkYellow);
                }
            }
            // Segments are joined in list order, so ["A", "B"] yields AppData\IronSoftware\A\B,
            // and an empty list yields just AppData\IronSoftware.
            string path = Path.Combine(baseFolder, nktedl);
            foreach (var item in xrmirj)
            {
                path = Path.Combine(path, item);
            }

            // Check whether the path already exists
            if (Directory.Exists(path))
            {
                // An existing folder is returned as is, with nothing logged and no writability
                // check.
                return path;
            }

            try
            {
                // Create the specified folder in C:\\Users\\Username\\AppData\\Roaming
                Directory.CreateDirectory(path);
                Logger.Log("Info: Path \"" + path + "\" Created Successfully!", ConsoleColor.DarkYellow);
                return path;
            }
            catch (Exception e)
            {
                Logger.Log("Warning: Unable to Create Folder at \"" + path + "\"" + Environment.NewLine + e.Message +
                           Environment.NewLine + "Attempting to use or create folder under \"TMP\" folder!", ConsoleColor.DarkYellow);
                // On failure the bare temp folder is returned, without the IronSoftware segment or
                // any of the requested subfolders.
                return Path.GetTempPath();
            }
        }

        /// <summary>
        /// Creates a directory for caching **__DO NOT RENAME__**
        /// </summary>
        public static string ubumyy(string xrmirj)
        {
            return ubumyx(new List<string> { xrmirj });
        }
        #endregion

        #region Detect testing **__DO NOT RENAME__**
        /// <summary>
        /// Check if debugger is attached
        /// </summary>
        public static bool ubumyz()
        {
            // An attached debugger returns true at once and skips the test-host name check.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                Logger.Log("Info: Debugger attached", ConsoleColor.DarkYellow);
                return true;
            }

            try
            {
                // Returns true when the AppDomain name ends with "testhost.dll", ignoring case.
                // This returns before the "not attached" log line below, so that line is reached
                // only if reading the name throws.
                return AppDomain.CurrentDomain.FriendlyName.EndsWith("testhost.dll",
                    StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // ignored
            }

            Logger.Log("Info: Debugger not attached", ConsoleColor.DarkYellow);

            return false;
        }

        public static bool ubumza(string xrmirj)
        {
            // True when the text contains "Microsoft" or, failing that, "VisualStudio", ignoring
            // case in both checks.
            return xrmirj.ubumze("Microsoft", StringComparison.OrdinalIgnoreCase) switch
            {
                true => true,
                _ => xrmirj.ubumze("VisualStudio", StringComparison.OrdinalIgnoreCase)
            };
        }

        public static string ubumzb(string xrmirj, string xrmirk, string xrmirl)
        {
            var index = xrmirj.IndexOf(xrmirk, StringComparison.InvariantCulture);
            // Only the first match is replaced, using the invariant culture. For example,
            // ("a-b-c", "-", "+") gives "a+b-c", and text with no match is returned unchanged.
            return index == -1 ? xrmirj : xrmirj.Substring(0, index) + xrmirl + xrmirj.Substring(index + xrmirk.Length);
        }
        #endregion

        #region String Extensions
        /// <summary>
        /// Normalize a string to uppercase and remove styling by underscore char "_" .
        /// </summary>
        public static string ubumzc(this string xrmirj)
        {
            // Uppercases, trims the ends, and then turns each inner space into an underscore, so "
            // my key " becomes "MY_KEY". Tabs and other whitespace are left as they are.
            return xrmirj.ToUpperInvariant().Trim().Replace(" ", "_");
        }
        #endregion

        public static string ubumzd(double xrmirj)
        {
            // Passes the eight bytes of the double, in BitConverter's platform byte order, to
            // rnfeqd.oarwix with the flag set to true.
            return rnfeqd.oarwix(BitConverter.GetBytes(xrmirj), true);
        }

        #region StringComparison **__DO NOT RENAME__**

        ///<summary>
        /// Returns whether the source contains the value.
        ///</summary>
        ///<param name="xrmirj">The source to compare.</param>
        ///<param name="xrmirk">The value to check in the source.</param>
        ///<param name="xrmirl">StringComparison type</param>
        public static bool ubumze(this string xrmirj, string xrmirk, StringComparison xrmirl)
        {
            if (xrmirk == null)
            {
                throw new ArgumentNullException(nameof(xrmirk));
            }

            // A null value throws above, but a null source throws a NullReferenceException here.
            return xrmirj.IndexOf(xrmirk, xrmirl) != -1;
        }

        #endregion

        #region Encryption **__DO NOT RENAME__**
        public static byte[] ubumzf(string xrmirj)
        {
            using (var aesAlg = Aes.Create())
            {
                aesAlg.Key = Convert.FromBase64String(nktedk);
                // A fresh random IV is made on each call, so the same text encrypts to different
                // bytes each time.
                aesAlg.GenerateIV();
                var iv = aesAlg.IV;
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var textBytes = Encoding.UTF8.GetBytes(xrmirj);

                        csEncrypt.Write(textBytes, 0, textBytes.Length);

                        // FlushFinalBlock writes the last padded block. Without it, the
                        // MemoryStream would be missing the tail of the ciphertext.
                        csEncrypt.FlushFinalBlock();
                        // The output is the IV followed by the ciphertext. With the default
                        // 16-byte AES block, a 5-byte string pads to 16 bytes, giving 32 bytes in
                        // total.
                        var combinedIvCt = new byte[iv.Length + msEncrypt.ToArray().Length];
                        Array.Copy(iv, combinedIvCt, iv.Length);
                        Array.Copy(msEncrypt.ToArray(), 0, combinedIvCt, iv.Length, msEncrypt.ToArray().Length);

                        return combinedIvCt;
                    }
                }
            }
        }

        public static string ubumzg(string xrmirj)
        {
            return Convert.ToBase64String(ubumzf(xrmirj));
        }

        public static string ubumzh(byte[] xrmirj)
        {
            using (var aesAlg = Aes.Create())
            {
                aesAlg.Key = Convert.FromBase64String(nktedk);
                // Takes the first BlockSize/8 bytes (16 for AES) as the IV. Input shorter than
                // that makes a negative array size and throws.
                var iv = new byte[aesAlg.BlockSize / 8];
                var cipher = new byte[xrmirj.Length - iv.Length];
                Array.Copy(xrmirj, iv, iv.Length);
                Array.Copy(xrmirj, iv.Length, cipher, 0, cipher.Length);
                aesAlg.IV = iv;
                using (var msEncrypt = new MemoryStream(cipher))
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (var strm = new StreamReader(csEncrypt))
                        {
                            // StreamReader reads as UTF-8 by default, which matches the encoding
                            // ubumzf used.
                            return strm.ReadToEnd();
                        }
                    }
                }
            }
        }

        public static string ubumzi(string xrmirj)
        {
            return ubumzh(Convert.FromBase64String(xrmirj));
        }
        #endregion

        /// <summary>
        /// Replaces every key of the dictionary found in the string with its value.
        /// </summary>
        public static string ubumzj(this string xrmirj, Dictionary<string, string> xrmirk)
        {
            // Replacements run in dictionary enumeration order and each one works on the previous
            // result. For example, {"a":"b", "b":"c"} turns "a" into "c".
            foreach (var kvp in xrmirk)
            {
                xrmirj = xrmirj.Replace(kvp.Key, kvp.Value);
            }

            return xrmirj;
        }

        public static string ubumzk(string xrmirj)
        {
            if (!xrmirj.Contains("://"))
            {
                return "http://";
            }

            if (!xrmirj.EndsWith("/"))
            {
                return "/";
            }

            return "";
        }

        public static string ubumzl(string xrmirj)
        {
            var baseAddress = xrmirj;

            var parts = baseAddress.Split(new char[] { '/' });
            if (parts.Length < 4)
            {
                return xrmirj;
            }

            var cUrlParts = new[] {
                parts[0].Trim().Replace("\\", "").Replace("/", ""),
                parts[parts.Length - 2].Trim().Replace("\\", "").Replace("/", ""),
                parts[parts.Length - 1].Trim().Replace("\\", "").Replace("/", "")
            };
            return string.Join("/", cUrlParts);
        }
    }
}
