using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IronSoftware;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Internal helpers shared by the barcode library: data-folder lookup, test-run detection, AES text
/// encryption and small string utilities.
/// </summary>
internal static class BarCodeExtensions
{
    /// <summary>
    /// Decoded from Base64 on every Encrypt and Decrypt call; both must use the same value or old
    /// ciphertext no longer decrypts.
    /// </summary>
    private static readonly string CryptKey = "G8jzA9RKU/lDj+g9+svgctyOkS7AROIR3H96gcL4xz8="; // Base64
    private static readonly string SubfolderName = ".IronSoftware";

    /// <summary>
    /// Builds LocalApplicationData/.IronSoftware/&lt;parts...&gt;, creating it when absent. An
    /// empty list yields the .IronSoftware folder itself; if creation throws, the bare temp path is
    /// returned, so callers may get a different folder than they asked for.
    /// </summary>
    public static string GetLocalDataDirectory(List<string> pathsList)
    {
        var basePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        
        // Check if LocalApplicationData is valid and not read-only
        if (Directory.Exists(basePath))
        {
            // In Docker/sandboxed environments, LocalApplicationData might be read-only
            // Try to detect and fall back to temp directory
            bool isReadOnly = (File.GetAttributes(basePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            // Only the ReadOnly attribute is checked; a folder that is writable by attribute but
            // denied by permissions still reaches the create step and falls back there.
            if (isReadOnly)
            {
                Logger.Log($"LocalApplicationData directory is read-only ({basePath}), using temp directory instead", ConsoleColor.DarkYellow);
                basePath = Path.GetTempPath();
                Logger.Log($"Using temp path: {basePath}", ConsoleColor.DarkYellow);
            }
        }
        
        // Each list entry is appended in order, so an entry that is an absolute path replaces
        // everything before it.
        var combinedPath = Path.Combine(basePath, SubfolderName);
        foreach (var path in pathsList)
        {
            combinedPath = Path.Combine(combinedPath, path);
        }

        // Returning early skips the create call and its log line on every repeat lookup.
        if (Directory.Exists(combinedPath))
        {
            return combinedPath;
        }

        try
        {
            Directory.CreateDirectory(combinedPath);
            Logger.Log($"Created directory: {combinedPath}", ConsoleColor.DarkYellow);
            return combinedPath;
        }
        catch (Exception ex)
        {
            // If creation fails, fall back to temp path
            Logger.Log($"Failed to create directory {combinedPath}: {ex.Message}, using temp directory", ConsoleColor.DarkYellow);
            // This fallback drops the .IronSoftware subfolder and the requested parts.
            return Path.GetTempPath();
        }
    }

    public static string GetLocalDataDirectory(string path1)
    {
        // Shorthand for a single subfolder under .IronSoftware.
        return GetLocalDataDirectory(new List<string>{path1});
    }

    /// <summary>
    /// An attached debugger counts as a test run, so interactive debugging also returns true.
    /// </summary>
    public static bool IsRunningUnitTest()
    {
        // is debugger attached?
        if (System.Diagnostics.Debugger.IsAttached)
        {
            Logger.Log("IsRunningUnitTest: Debugger attached; returning true", ConsoleColor.DarkYellow);
            return true;
        }

        // http://stackoverflow.com/questions/161885/detecting-programmatically-a-unit-test
        try
        {
            var name = AppDomain.CurrentDomain.FriendlyName;
            // Only a process name ending in the x86 vstest engine name matches; other runners
            // return false here.
            return name.EndsWith("vstest.executionengine.x86.exe", StringComparison.OrdinalIgnoreCase);
        }
        catch
        {

        }

        // Reached only when reading FriendlyName throws; a name that merely does not match returns
        // false earlier without logging.
        Logger.Log("IsRunningUnitTest: AppDomain.CurrentDomain.FriendlyName not reliable; returning false", ConsoleColor.DarkYellow);
        return false;
    }

    /// <summary>
    /// Determines whether the current process is running under the xUnit test framework.
    /// </summary>
    /// <returns><c>true</c> if running under xUnit; otherwise, <c>false</c>.</returns>
    public static bool IsRunningUnderXunit()
    {
        // Primary check: debugger attached suggests a test runner (IDE or console runner)
        if (System.Diagnostics.Debugger.IsAttached)
            return true;

        // Checks run cheapest and most specific first; any single match returns true.
        try
        {
            // Check AppDomain friendly name (xUnit v3 runs as testhost or dotnet exec)
            var name = AppDomain.CurrentDomain.FriendlyName;
            // Uses the Contains(text, value, comparison) overload below, since .NET Standard 2.0
            // string has no such method.
            if (name.EndsWith("testhost", StringComparison.OrdinalIgnoreCase) ||
                name.Contains("xunit", StringComparison.OrdinalIgnoreCase) ||
                name.Contains("vstest.executionengine", StringComparison.OrdinalIgnoreCase))
                return true;

            // Check command line args for dotnet test invocations
            var commandLine = Environment.CommandLine;
            if (commandLine.Contains("testhost", StringComparison.OrdinalIgnoreCase) ||
                commandLine.Contains("xunit", StringComparison.OrdinalIgnoreCase) ||
                commandLine.Contains("vstest", StringComparison.OrdinalIgnoreCase))
                return true;
        }
        catch
        {
            // If we can't inspect the environment, fall through to other checks
        }

        // Environment variable injection - set in the xUnit test project
        var xunitEnv = Environment.GetEnvironmentVariable("XUNIT_RUNNING");
        // Environment flags catch runners whose process name and command line show no test marker.
        var vsTestMode = Environment.GetEnvironmentVariable("VSTEST_RUN_PREREQ_CHECK");
        if (string.Equals(xunitEnv, "true", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(vsTestMode, "true", StringComparison.OrdinalIgnoreCase))
            return true;

        // NUnit detection - check for NUnit's unique assembly
        if (Environment.GetEnvironmentVariable("NUNIT_RUNNING") == "true" ||
            System.IO.File.Exists("nunit.framework.dll"))
        {
            // The check is relative to the current working directory, so it depends on where the
            // process was started.
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks whether the text contains either of two markers.
    /// </summary>
    /// <param name="text">The text to check.</param>
    /// <returns>True if either marker is found, otherwise false.</returns>
    public static bool ContainsMarker(string text)
    {
        // Both checks are case-sensitive and culture-invariant; a null text throws.
        if (!text.Contains("marker-one", StringComparison.InvariantCulture))
        {
            return text.Contains("marker-two", StringComparison.InvariantCulture);
        }

        return true;
    }

    /// <summary>
    /// Replaces a substring within a string with a new substring, but only for the first occurrence.
    /// </summary>
    /// <param name="text">The original string.</param>
    /// <param name="oldValue">The substring that should be replaced.</param>
    /// <param name="newValue">The substring that should replace the old value.</param>
    /// <returns>A new string where the first occurrence of <paramref name="oldValue"/> is replaced with <paramref name="newValue"/>.</returns>
    public static string ReplaceFirstOccurrence(string text, string oldValue, string newValue)
    {
        var index = text.IndexOf(oldValue, StringComparison.InvariantCulture);
        // Example: ("a-b-b", "b", "c") gives "a-c-b". An empty oldValue matches at 0, so newValue
        // is prefixed.
        return index < 0 ? text : text.Substring(0, index) + newValue + text.Substring(index + oldValue.Length);
    }

    /// <summary>
    /// Converts the input string to its normalized form by removing spaces
    /// and converting to uppercase.
    /// </summary>
    /// <param name="input">The original string to be normalized.</param>
    /// <returns>
    /// The normalized version of the original string.
    /// </returns>
    public static string ToNormalizedString(this string input)
    {
        //remove all spaces and transform it to upper
        return input.ToUpperInvariant().Trim().Replace(" ", "");
    }

    /// <summary>
    /// Encodes a double-precision floating point number as a string.
    /// </summary>
    /// <param name="value">The double value to encode.</param>
    /// <returns>The encoded string.</returns>
    public static string EncodeDoubleAsSortableString(double value)
    {
        // Passes the raw bytes in the machine's byte order, so the result depends on BitConverter
        // endianness.
        return cntibl.nhhlwx(BitConverter.GetBytes(value), false);
    }

    /// <summary>
    /// Checks if the input string contains the given value using the given comparison.
    /// </summary>
    /// <param name="text">The input string to be checked.</param>
    /// <param name="value">The value to check for in the input string.</param>
    /// <param name="comparison">The string comparison option to be used.</param>
    /// <returns>True if the input string contains the specified value, otherwise false.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown when the value is null.</exception>
    public static bool Contains(this string text, string value, StringComparison comparison)
    {
        // Guarded because IndexOf would otherwise throw with its own parameter name; a null text
        // still throws.
        if (value == null)
            throw new System.ArgumentNullException("value");
       return text.IndexOf(value, comparison) != -1;
    }

    /// <summary>
    /// Encrypts a string using AES with a hardcoded key and returns the IV followed by the cipher text.
    /// </summary>
    /// <param name="unencrypted">The string to be encrypted.</param>
    /// <returns>The IV followed by the encrypted bytes.</returns>
    public static byte[] Encrypt(string unencrypted)
    {
        // Output layout is IV (16 bytes for AES) then ciphertext; Decrypt relies on exactly this
        // layout.
        using (Aes aesObj = Aes.Create())
        {
            aesObj.Key = Convert.FromBase64String(CryptKey); // Set the hardcoded key
            // A fresh random IV per call means the same input encrypts to different bytes each
            // time.
            aesObj.GenerateIV();  // No need to set IV, it will be generated automatically

            var iv = aesObj.IV;  // Get generated IV
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                // Create encryptor
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aesObj.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plainTextBytes = Encoding.UTF8.GetBytes(unencrypted);
                    csEncrypt.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // Required so the final padded block reaches msEncrypt before it is read;
                    // without it the output is short and fails to decrypt.
                    csEncrypt.FlushFinalBlock();

                    // Combine IV and encrypted text
                    var combinedIvCt = new byte[iv.Length + msEncrypt.ToArray().Length];
                    Array.Copy(iv, combinedIvCt, iv.Length);
                    Array.Copy(msEncrypt.ToArray(), 0, combinedIvCt, iv.Length, msEncrypt.ToArray().Length);

                    // Example: a 5-byte UTF-8 string pads to one 16-byte block, giving 16 + 16 =
                    // 32 bytes.
                    return combinedIvCt;
                }
            }
        }
    }

    /// <summary>
    /// Encrypts the input string using AES encryption and returns the encrypted string as a base64-encoded string.
    /// </summary>
    /// <param name="unencrypted">The string to be encrypted.</param>
    /// <returns>The encrypted string as a base64-encoded string.</returns>
    public static string EncryptStringReturnBase64(string unencrypted)
    {
        return Convert.ToBase64String(Encrypt(unencrypted));
    }

    /// <summary>
    /// Decrypts an encrypted message whose IV is stored at its beginning.
    /// </summary>
    /// <param name="encrypted">The encrypted message to be decrypted.</param>
    /// <returns>The decrypted message.</returns>
    public static string Decrypt(byte[] encrypted)
    {
        using (Aes aesObj = Aes.Create())
        {
            aesObj.Key = Convert.FromBase64String(CryptKey); // Set the hardcoded key

            // AES block size is 128 bits, so the IV is the first 16 bytes.
            byte[] iv = new byte[aesObj.BlockSize / 8];  // IV length from the block size
            // Input shorter than 16 bytes makes this length negative and throws.
            byte[] cipherText = new byte[encrypted.Length - iv.Length]; // The rest is the cipher text

            Array.Copy(encrypted, iv, iv.Length);  // Copy IV from the beginning of the encrypted message
            Array.Copy(encrypted, iv.Length, cipherText, 0, cipherText.Length);  // Copy cipher text

            aesObj.IV = iv;  // Set IV

            using (MemoryStream msDecrypt = new MemoryStream(cipherText))
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aesObj.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        // StreamReader defaults to UTF-8, matching the encoding used by Encrypt. A
                        // wrong key or corrupt data throws during padding removal.
                        return srDecrypt.ReadToEnd();  // Return decrypted plaintext
                    }
                }
            }
        }
    }


    /// <summary>
    /// Decrypts the given base64-encoded encrypted string using the Decrypt method and returns the decrypted string.
    /// </summary>
    /// <param name="encrypted">The base64-encoded encrypted string to decrypt.</param>
    /// <returns>The decrypted string.</returns>
    public static string DecryptBase64(string encrypted)
    {
        // Invalid Base64 throws FormatException before any decryption.
        return Decrypt(Convert.FromBase64String(encrypted));
    }

    /// <summary>
    /// Replaces the keys in the input string with the corresponding values specified in the dictionary.
    /// </summary>
    /// <param name="text">The input string.</param>
    /// <param name="replacements">The dictionary containing the keys and values.</param>
    /// <returns>The replaced string.</returns>
    public static string ReplaceKeys(this string text, Dictionary<string, string> replacements)
    {
        // Replacements apply one after another in dictionary order, so a later key can match text
        // inserted by an earlier value.
        foreach (var replacement in replacements)
        {
            text = text.Replace(replacement.Key, replacement.Value);
        }

        return text;
    }

    /// <summary>
    /// Returns a marker depending on whether and where a dot occurs in the given filename.
    /// </summary>
    /// <param name="filename">The filename to check.</param>
    /// <returns>"." if there is no dot, an empty string if the filename ends with a dot, otherwise ".no".</returns>
    public static string GetFilenameExtension(string filename)
    {
        if (!filename.Contains("."))
        {
            return ".";
        }

        // Example: "a.b" gives ".no", "a." gives "" and "ab" gives ".".
        return !filename.EndsWith(".") ? ".no" : "";
    }

    /// <summary>
    /// Extracts the first and the last two parts of the input string.
    /// </summary>
    /// <param name="text">The input string from which to extract words.</param>
    /// <returns>The extracted words as a single string, or the input if it has fewer than 4 parts.</returns>
    public static string ExtractWords(string text)
    {
        var str1 = text;
        // Splits on the character with code 85.
        var chArray = new char[1]{ (char) 85 };
        string[] source = str1.Split(chArray);
        // Fewer than four parts returns the input unchanged.
        if (source.Length < 4)
            return text;
        string[] values = new string[3]
        { // removes quotes
            source[0].Trim().Replace("\"", "").Replace("'", ""),
            null,
            null
        };
        values[1] = source[source.Length - 2].Trim().Replace("\"", "").Replace("'", "");
        values[2] = source[source.Length - 1].Trim().Replace("\"", "").Replace("'", "");
        string[] strArray = values;
        // Example: parts [a, x, y, b, c] give "a-b-c".
        return string.Join("-", strArray);
    }
}
