namespace TelbeNix
{
    public delegate string TzTemplateSettingsNameEventHandler(TzTemplateSettings settings);
    public delegate void TzTemplateSettingsEventHandler(object sender, TzTemplateSettingsEventArgs args);

    /// <summary>
    /// None is -1 so that Import starts at 0.
    /// </summary>
    public enum TzTemplateSettingsType
    {
        None = -1,
        Import,
        Export
    }
}
