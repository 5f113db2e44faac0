namespace IxtaVik.Encryption
{
    /// <summary>
    /// Provides a simple cash for storing passwords
    /// </summary>
    /// 
    public interface IPasswordCashProvider
    {
        /// <summary>
        /// Returns alive status
        /// </summary>
        bool IsAlive { get; }

        /// <summary>
        /// Get/Set the password
        /// </summary>
        string Password { get; set; }

    }
}
