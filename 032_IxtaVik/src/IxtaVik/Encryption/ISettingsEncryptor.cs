namespace IxtaVik.Encryption
{
	/// <summary>
	/// Settings encryptor for encrypting application settings.
	/// </summary>
	///
	public interface ISettingsEncryptor
	{
		/// <summary>
		/// Encrypts a string of settings with a password.
		/// </summary>
		/// <param name="password">password</param>
		/// <param name="settings">settings</param>
		/// <returns>encrypted settings</returns>
		string Encrypt( string password, string settings );

		/// <summary>
		/// Decrypts a string of settings with a password.
		/// </summary>
		/// <param name="pasword">password</param>
		/// <param name="ecnryptedSettings">settings</param>
		/// <returns>decrypted settings</returns>
		string Decrypt( string pasword, string ecnryptedSettings );
	}
}
