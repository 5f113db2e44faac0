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
        Export,
        // The other spellings the code uses: a backup is written with export settings, a restore
        // read with import settings.
        NONE = None,
        ImportSettings = Import,
        tstImport = Import,
        Restore = Import,
        ExportSettings = Export,
        tstExport = Export,
        BackUp = Export,
    }
}
