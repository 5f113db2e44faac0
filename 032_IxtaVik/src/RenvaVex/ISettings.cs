namespace RenvaVex
{
    /// <summary>
    /// Marks a settings object of the automation and DMS layers: what Settings.Serialize writes
    /// and Settings.Deserialize reads back.
    /// </summary>
    public interface ISettings { }
}
