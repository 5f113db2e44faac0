// Stand-in for the static Rfc2898DeriveBytes.Pbkdf2 (.NET 6), missing from .NET Framework 4.8:
// derives the key with the PBKDF2 instance that .NET Framework 4.7.2 has. It lives in the System
// namespace because callers name the class by its full name, without importing its namespace.
using System.Security.Cryptography;

namespace System
{
    public static class Rfc2898DeriveBytesCompat
    {
        extension(Rfc2898DeriveBytes)
        {
            public static byte[] Pbkdf2(byte[] password, byte[] salt, int iterations, HashAlgorithmName hashAlgorithm, int outputLength)
            {
                using var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations, hashAlgorithm);
                return pbkdf2.GetBytes(outputLength);
            }
        }
    }
}
