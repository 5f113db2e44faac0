namespace IxtaVik.Encryption
{
    /// <summary>
    /// Hasher interface for simple hash / verify
    /// </summary>
    ///
    public interface IHasher
    {
        /// <summary>
        /// Returns the hash string for a password string
        /// </summary>
        /// <param name="password">password</param>
        /// <returns>hash</returns>
        string GetHash( string password );

        /// <summary>
        /// Verifies a password with a hash. Returns the verification status,
        /// true if successfull.
        /// </summary>
        /// <param name="password">password</param>
        /// <param name="hash">hash</param>
        /// <returns>Verification status</returns>
        bool VerifyHash( string password, string hash );

    }
}
