/*
 * Wraps the Security.Encryption helper so that neither call throws. On failure, the exception
 * message is logged through the shared LoggerHelper and the input comes back unchanged. From the
 * returned string alone, a caller can't tell whether it was actually encrypted or decrypted.
 */
using Fusion.Inscribe.ArchiveBuilder.Common;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    public class EncryptionHelper
    {
        private static readonly LoggerHelper _loggerHelper = LoggerHelper.Instance();

        public static string EncryptString(string unencryptedString)
        {
            try
            {
                return Security.Encryption.EncryptionHelper.EncryptString(unencryptedString);
            }
            catch (Exception ex)
            {
                _loggerHelper.LogDebug("Error occurred when trying to encrypt a string. Error in EncryptString Error message: " + ex.Message);
                return unencryptedString;
            }
        }

        public static string DecryptString(string encryptedString)
        {
            try
            {
                return Security.Encryption.EncryptionHelper.DecryptString(encryptedString);
            }
            catch (Exception ex)
            {
                _loggerHelper.LogDebug("Error occurred when trying to decrypt a string. Error in DecryptString Error message: " + ex.Message);
                return encryptedString;
            }
        }
    }
}
