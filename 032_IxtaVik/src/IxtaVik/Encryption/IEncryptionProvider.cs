namespace IxtaVik.Encryption
{
	/// <summary>
	/// Encryption provider interface. 
	/// </summary>
	///
	public interface IEncryptionProvider
	{
		/// <summary>
		/// Encrypts byte array with passphrase.
		/// </summary>
		/// <param name="passPhrase">passphrase</param>
		/// <param name="bytes">bytes</param>
		/// <returns>encrypted byte array</returns>
		byte[] Encrypt( string passPhrase, byte[] bytes );

		/// <summary>
		/// Decrypts byte array with passphrase
		/// </summary>
		/// <param name="passPhrase">passphrase</param>
		/// <param name="bytes">bytes</param>
		/// <returns>decrypted byte array</returns>
		byte[] Decrypt( string passPhrase, byte[] bytes );
	}
}
