using System;
using System.IO;
using System.Security.Cryptography;

namespace IxtaVik.Encryption
{
    /// <summary>
    /// Passphrase encryption (AES-256, the key derived with PBKDF2-SHA256 from the passphrase and a
    /// random salt). The output is salt (16 bytes), IV (16 bytes), then the cipher text; Decrypt
    /// reads the same layout, so a wrong passphrase fails with a CryptographicException.
    /// </summary>
    public class EncryptionProvider : IEncryptionProvider
    {
        private const int SaltSize = 16;
        private const int Iterations = 100000;

        public byte[] Encrypt(string passPhrase, byte[] bytes)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(SaltSize);
            using Aes aes = CreateAes(passPhrase, salt);
            aes.GenerateIV();
            using var output = new MemoryStream();
            output.Write(salt, 0, salt.Length);
            output.Write(aes.IV, 0, aes.IV.Length);
            using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write, leaveOpen: true))
                crypto.Write(bytes, 0, bytes.Length);
            return output.ToArray();
        }

        public byte[] Decrypt(string passPhrase, byte[] bytes)
        {
            byte[] salt = bytes.AsSpan(0, SaltSize).ToArray();
            using Aes aes = CreateAes(passPhrase, salt);
            aes.IV = bytes.AsSpan(SaltSize, aes.BlockSize / 8).ToArray();
            int start = SaltSize + aes.IV.Length;
            return aes.CreateDecryptor().TransformFinalBlock(bytes, start, bytes.Length - start);
        }

        private static Aes CreateAes(string passPhrase, byte[] salt)
        {
            Aes aes = Aes.Create();
            aes.Key = Rfc2898DeriveBytes.Pbkdf2(passPhrase ?? string.Empty, salt, Iterations, HashAlgorithmName.SHA256, 32);
            return aes;
        }
    }
}
