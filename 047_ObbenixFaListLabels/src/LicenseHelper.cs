/*
 * Loads a license key that is stored encrypted in the resources and decrypts it with a password
 * read from a machine-level environment variable, keeping the result in a static field exposed
 * read-only. Encrypt and Decrypt share one format: PBKDF2-SHA512 derives a 32-byte AES key from
 * the password and a resource salt, and the Base64 output is the random IV followed by the
 * ciphertext. InitLicense must run before LicenseKey is read.
 */
using System.Text.Json;
using combit.Reporting;
using static Obbenix.Fa.ListLabels.LicenseHelper;

namespace Obbenix.Fa.ListLabels;

public static class LicenseHelper
{
    /// <summary>
    /// Empty until InitLicense runs; afterwards it holds the decrypted key, an empty string when no
    /// password is found, or "ERROR_KEY" when any step throws.
    /// </summary>
    private static string _licenseKey = "";

    public static string LicenseKey => _licenseKey;

    public static void InitLicense()
    {
        try
        {
            var licenseKey = Properties.Resources.LLLicenseKey;

            // Only the machine scope is searched, so a variable set just for the user or process
            // is not seen.
            var privateKey = Environment.GetEnvironmentVariable(
                "ObbenixLLPrivateKey",
                EnvironmentVariableTarget.Machine
            );

            // With no password the key is reset to empty and decryption is not attempted.
            if (string.IsNullOrEmpty(privateKey))
            {
                Console.WriteLine("Obbenix ListLabel private key not found");
                _licenseKey = string.Empty;
                return;
            }

            _licenseKey = Decrypt(licenseKey, privateKey);
        }
        catch (Exception ex)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("Obbenix ListLabel init license error: " + ex.Message);
            // Reached on any failure, such as invalid Base64 or a wrong password surfacing as a
            // CryptographicException in Decrypt.
            _licenseKey = "ERROR_KEY";
        }
    }

    /// <summary>
    /// Encrypt and Decrypt must use the same count, or the derived keys differ and existing
    /// ciphertexts no longer decrypt.
    /// </summary>
    private const int Iterations = 10000;

    public static string Encrypt(string plainText, string password)
    {
        using var aes = System.Security.Cryptography.Aes.Create();

        var pwd = System.Text.Encoding.UTF8.GetBytes(password);
        var salt = System.Text.Encoding.UTF8.GetBytes(Properties.Resources.Salt);

        var key = System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2(
            pwd,
            salt,
            Iterations,
            System.Security.Cryptography.HashAlgorithmName.SHA512,
            outputLength: 32 // AES-256
        );

        aes.Key = key;
        aes.GenerateIV(); // pro Verschlüsselung ein neuer Zufalls-IV

        using var ms = new System.IO.MemoryStream();

        // IV an den Anfang schreiben
        ms.Write(aes.IV, 0, aes.IV.Length);

        // Leaving this block disposes the writer and the crypto stream, which flushes the final
        // padded block into ms before ToArray reads it.
        using (var cs = new System.Security.Cryptography.CryptoStream(
                   ms,
                   aes.CreateEncryptor(),
                   System.Security.Cryptography.CryptoStreamMode.Write
               ))
        using (var sw = new System.IO.StreamWriter(cs))
        {
            sw.Write(plainText);
        }

        // For example, 5 ASCII characters pad to 16 ciphertext bytes, plus the 16-byte IV gives 32
        // bytes, which is 44 Base64 characters.
        return Convert.ToBase64String(ms.ToArray());
    }

    public static string Decrypt(string cipherText, string password)
    {
        var buffer = Convert.FromBase64String(cipherText);

        using var aes = System.Security.Cryptography.Aes.Create();

        var pwd = System.Text.Encoding.UTF8.GetBytes(password);
        var salt = System.Text.Encoding.UTF8.GetBytes(Properties.Resources.Salt);

        var key = System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2(
            pwd,
            salt,
            Iterations,
            System.Security.Cryptography.HashAlgorithmName.SHA512,
            outputLength: 32 // AES-256
        );

        aes.Key = key;

        // IV aus dem Anfang des Cipher-Textes extrahieren
        var ivLength = aes.BlockSize / 8;
        // The 128-bit AES block gives a 16-byte IV; a buffer shorter than that makes Array.Copy
        // throw.
        var iv = new byte[ivLength];
        Array.Copy(buffer, iv, iv.Length);
        aes.IV = iv;

        // Restliche Bytes sind der echte Ciphertext
        using var ms = new System.IO.MemoryStream(buffer, iv.Length, buffer.Length - iv.Length);
        using var cs = new System.Security.Cryptography.CryptoStream(
            ms,
            aes.CreateDecryptor(),
            System.Security.Cryptography.CryptoStreamMode.Read
        );
        using var sr = new System.IO.StreamReader(cs);

        // Reading drives the decryption; a wrong key typically fails here on padding.
        return sr.ReadToEnd();
    }
}
