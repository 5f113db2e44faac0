namespace IxtaVik.DataView
{
    /// <summary>
    /// Field interface definition for field name.
    /// </summary>
    public interface IField
    {
        /// <summary>
        /// Field name in table.
        /// </summary>
        string Name { get; set; }

    }
}
