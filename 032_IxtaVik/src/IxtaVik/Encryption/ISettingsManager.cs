namespace IxtaVik.Encryption
{
    /// <summary>
    /// Settings manager for handling encrypted setttings
    /// </summary>
    /// 
    public interface ISettingsManager
    {

        /// <summary>
        /// Encrypts all marked settings of an setting object
        /// </summary>
        /// <param name="obj">settings object</param>
        void EncryptObjectSettings( object obj );

        /// <summary>
        /// Decrypts all marked settings of an settings object
        /// </summary>
        /// <param name="obj">settings object</param>
        void DecryptObjectSettings( object obj );

        /// <summary>
        /// Encrypts settings string
        /// </summary>
        /// <param name="settings">settings</param>
        /// <returns>encrypted settings string</returns> 
        string Encrypt( string settings );

        /// <summary>
        /// Decrypts settings string
        /// </summary>
        /// <param name="settings">encrypted settings string</param>
        /// <returns>decrypted settings</returns>
        string Decrypt( string settings );

        /// <summary>
        /// Changes the password
        /// </summary>
        void ChangePassword();

        /// <summary>
        /// Resets the password
        /// </summary>
        void ResetPassword();
    }
}
