namespace IxtaVik.Encryption
{
    /// <summary>
    /// Password provider interface for getting / changing a password
    /// </summary>
    /// 
    public interface IPasswordProvider
    {
        /// <summary>
        /// Password getter
        /// </summary>
        /// <returns>password</returns>
        string GetPassword();

        /// <summary>
        /// Password change
        /// </summary>
        /// <returns>new password</returns>
        string ChangePasword();

    }
}
