namespace IxtaVik.Encryption
{
    /// <summary>
    /// Storage interface for storing / getting hash string
    /// </summary>
    /// 
    public interface IHashStorage
    {
        /// <summary>
        /// Resturns hash string
        /// </summary>
        /// <returns></returns>
        string GetHash();

        /// <summary>
        /// Save hash string. Returns savestatus, true if successfull
        /// </summary>
        /// <param name="hash">hash string</param>
        /// <returns>savestatus</returns>
        bool SaveHash( string hash );
    }
}
