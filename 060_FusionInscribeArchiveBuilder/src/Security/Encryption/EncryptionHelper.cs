using System.Security.Cryptography;
using System.Text;

namespace Fusion.Inscribe.ArchiveBuilder.Security.Encryption
{
    /// <summary>
    /// Encrypts the connection strings kept in the settings file and in the database: AES-256 (CBC) with
    /// a key derived from the application's pass phrase and a fresh IV per value, written as Base64 of
    /// IV and cipher text. Errors are thrown to the caller.
    /// </summary>
    public static class EncryptionHelper
    {
        private const string PassPhrase = "Elvotor Computing Ltd|Fusion Inscribe|Archive Builder";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("Fusion.Inscribe.ArchiveBuilder");
        private const int IvLength = 16;
        private static readonly byte[] Key = DeriveKey();

        public static string EncryptString(string plainText)
        {
            using var aes = CreateAes();
            aes.GenerateIV();

            using var encryptor = aes.CreateEncryptor();
            var plain = Encoding.UTF8.GetBytes(plainText);
            var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);

            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        /// <summary>
        /// Throws FormatException for text that is not Base64 and CryptographicException for text that was
        /// not written by EncryptString.
        /// </summary>
        public static string DecryptString(string encryptedText)
        {
            var data = Convert.FromBase64String(encryptedText);

            if (data.Length <= IvLength)
                throw new CryptographicException("The encrypted value is too short.");

            using var aes = CreateAes();
            aes.IV = data.Take(IvLength).ToArray();

            using var decryptor = aes.CreateDecryptor();
            var plain = decryptor.TransformFinalBlock(data, IvLength, data.Length - IvLength);

            return Encoding.UTF8.GetString(plain);
        }

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            aes.Key = Key;

            return aes;
        }

        private static byte[] DeriveKey()
        {
            using var keyBytes = new Rfc2898DeriveBytes(PassPhrase, Salt, 10000);
            return keyBytes.GetBytes(32);
        }
    }
}
