namespace IxtaVik.Encryption
{
    /// <summary>
    /// Base64 Web safety url converter between bytes[] and Base64Web string
    /// </summary>
    /// 
    public interface IBytesToStringConverter
    {
        /// <summary>
        /// Converts bytes array to Base64 string
        /// </summary>
        /// <param name="bytes">byte array</param>
        /// <returns>Base64 string</returns>
        string GetString(byte[] bytes);

        /// <summary>
        /// Converts Base64 string to byte array
        /// </summary>
        /// <param name="str">Base64 string</param>
        /// <returns>byte array</returns>
        byte[] GetBytes(string str);
    }
}
