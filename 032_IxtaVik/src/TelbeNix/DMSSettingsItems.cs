using System;

namespace TelbeNix
{
    /// <summary>
    /// A value of a field of a list based DMS, as a file is filed or searched by it. 032 names the
    /// type only; its members come with the DMS providers that fill it.
    /// </summary>
    public partial class FieldValue { }

    /// <summary>
    /// An entry below a list of a list based DMS (a folder level): its name, the value chosen and
    /// the values to choose from (the sub folders).
    /// </summary>
    public class SubListItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string[] Values { get; set; }
    }

    /// <summary>An import or export template, stored as the XML of its [TzConfigItem] members.</summary>
    [IxtaVik.TzConfigClass]
    public class TzTemplateSettings
    {
        [IxtaVik.TzConfigItem]
        public string Name { get; set; } = string.Empty;

        /// <summary>The id of the template's row.</summary>
        public Guid GUID { get; set; }

        /// <summary>Loads the members from the XML body of a template settings row.</summary>
        public void FillData(System.Data.DataRow row)
        {
            IxtaVik.TzConfigManager.Deserialize(this, Convert.ToString(row[new IxtaVik.TzFieldInfo(IxtaVik.TzTemplateSettingsFilter.body).Name]));
        }

        /// <summary>The XML body that a template settings row stores.</summary>
        public string Save() => IxtaVik.TzConfigManager.Serialize(this);

        /// <summary>Lists show a template by its name.</summary>
        public override string ToString() => Name;
    }

    /// <summary>The template that a template event is about.</summary>
    public class TzTemplateSettingsEventArgs : EventArgs
    {
        public TzTemplateSettingsEventArgs(TzTemplateSettings settings)
        {
            Settings = settings;
        }

        public TzTemplateSettings Settings { get; }
    }
}
