/*
 * Declares user settings as an array of items, each pairing an application id with a settings
 * string.
 */
#region usings


#endregion

namespace IxtaVik
{
    [TzConfigClass]
    public class TzCustomSettingsConfigItem
    {
        [TzConfigItem]
        public string ApplicationID { get; set; }

        [TzConfigItem]
        public string Settings { get; set; }
    }

    [TzConfigClass]
    public class TzCustomUserSettings
    {
        public TzCustomUserSettings()
        {
            // Sets the element type to TzCustomSettingsConfigItem.
            SettingArray = new TzConfigArray(typeof(TzCustomSettingsConfigItem));
        }

        [TzConfigItem]
        public TzConfigArray SettingArray;
    }
}
