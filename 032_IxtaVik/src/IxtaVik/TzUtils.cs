using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IxtaVik
{
    /// <summary>
    /// Helpers for hashes, salts, encryption of settings values, files and numbers.
    /// </summary>
    public static partial class TzUtils
    {
        /// <summary>A new random salt.</summary>
        public static byte[] generateSalt()
        {
            byte[] salt = new byte[32];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            return salt;
        }

        /// <summary>The SHA-256 hash of the text (UTF-8) followed by the salt, Base64.</summary>
        public static string getHashSHA256(string text, byte[] salt)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            byte[] all = new byte[bytes.Length + (salt?.Length ?? 0)];
            Buffer.BlockCopy(bytes, 0, all, 0, bytes.Length);
            if (salt != null)
                Buffer.BlockCopy(salt, 0, all, bytes.Length, salt.Length);
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(all));
        }

        /// <summary>Encrypts the text with AES under a key derived from the given key; Base64 of IV and cipher text.</summary>
        public static string EncodeString(string text, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = DeriveKey(key);
                aes.GenerateIV();
                using (var enc = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    byte[] cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] all = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(all);
                }
            }
        }

        /// <summary>Decrypts what EncodeString made with the same key.</summary>
        public static string DecodeString(string text, string key)
        {
            byte[] all = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                aes.Key = DeriveKey(key);
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(all, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (var dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, iv.Length, all.Length - iv.Length));
            }
        }

        private static byte[] DeriveKey(string key)
        {
            using (var sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
        }

        /// <summary>A new RSA key pair as XML.</summary>
        public static string CreateRSAKey()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
                return rsa.ToXmlString(true);
        }

        /// <summary>Encrypts the text (UTF-8) with the RSA key (XML).</summary>
        public static byte[] RSAEncryptString(string text, string rsaKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(rsaKey);
                return rsa.Encrypt(Encoding.UTF8.GetBytes(text ?? string.Empty), true);
            }
        }

        /// <summary>Decrypts what RSAEncryptString made; no data gives an empty text.</summary>
        public static string RSADecryptString(byte[] data, string rsaKey)
        {
            if (data == null || data.Length == 0)
                return string.Empty;
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(rsaKey);
                return Encoding.UTF8.GetString(rsa.Decrypt(data, true));
            }
        }

        /// <summary>The file version of this library.</summary>
        public static string GetFileVersion()
        {
            string location = typeof(TzUtils).Assembly.Location;
            return string.IsNullOrEmpty(location) ? TzTypesSettings.ProductVersion : FileVersionInfo.GetVersionInfo(location).FileVersion;
        }

        /// <summary>Whether both files exist and hold the same bytes.</summary>
        public static bool FilesAreEqual(string path1, string path2)
        {
            if (!File.Exists(path1) || !File.Exists(path2))
                return false;
            var f1 = new FileInfo(path1);
            var f2 = new FileInfo(path2);
            if (f1.Length != f2.Length)
                return false;
            using (var s1 = f1.OpenRead())
            using (var s2 = f2.OpenRead())
            {
                int b;
                while ((b = s1.ReadByte()) != -1)
                    if (b != s2.ReadByte())
                        return false;
            }
            return true;
        }

        /// <summary>Deletes the file if it exists; a failure is thrown only when throwOnError is set, else logged. True when the file is gone.</summary>
        public static bool DeleteFile(string path, bool throwOnError = false)
        {
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    File.Delete(path);
                return true;
            }
            catch (Exception ex)
            {
                if (throwOnError)
                    throw;
                TzTypesSettings.LogException("TzUtils.DeleteFile", ex);
                return false;
            }
        }

        /// <summary>Packs the file into a zip archive beside it (same name, extension .zip) and returns the archive's path.</summary>
        public static string ZipFile(string path)
        {
            string zipPath = Path.ChangeExtension(path, ".zip");
            using (var zip = new System.IO.Compression.ZipArchive(File.Create(zipPath), System.IO.Compression.ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry(Path.GetFileName(path)).Open())
            using (var file = File.OpenRead(path))
                file.CopyTo(entry);
            return zipPath;
        }

        /// <summary>A file size for display: "512 B", "1.5 KB", "20.3 MB", "1.2 GB".</summary>
        public static string GetStringFileSize(long length)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = length;
            int unit = 0;
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return unit == 0 ? length + " B" : size.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + " " + units[unit];
        }

        /// <summary>
        /// Splits a free number into its text prefix and its trailing number: "RE-0042" gives
        /// "RE-" and 42. A value without trailing digits gives itself and -1.
        /// </summary>
        public static string ExtractNumber(string value, out int number)
        {
            number = -1;
            if (string.IsNullOrEmpty(value))
                return value ?? string.Empty;
            int i = value.Length;
            while (i > 0 && char.IsDigit(value[i - 1]))
                i--;
            if (i == value.Length || !int.TryParse(value.Substring(i), out number))
            {
                number = -1;
                return value;
            }
            return value.Substring(0, i);
        }
    }
}
