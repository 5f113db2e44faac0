/*
 * Holds the install date and turns it into an encoded string and back through Value: the getter
 * saves the item with TzConfigManager and encodes the XML with the install code, and the setter
 * decodes that text and loads it back, logging any failure except ObbenixHaltException.
 */
using System;
using Obbenix.Fa.Legacy.Types.Shared;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace IxtaVik;

[TzCustomConfigClass("Name")]
public class ObbenixData
{
    [TzConfigItem]
    public DateTime InstallDate { get; set; } = DateTime.MinValue;

    public string Name => "Data";

    public void Reset()
    {
        InstallDate = DateTime.MinValue;
    }

    public string Value
    {
        get
        {
            var key = TzTypesSettings.GetInstallCode();
            var tzConfigManager = new TzConfigManager();
            tzConfigManager.SaveItem(this);
            return TzUtils.EncodeString(tzConfigManager.XmlString, key);
        }
        set
        {
            // Reset comes first so that an empty install code or a failed decode leaves
            // InstallDate at MinValue rather than its earlier value.
            Reset();
            try
            {
                var tzConfigManager = new TzConfigManager();
                var key = TzTypesSettings.GetInstallCode();
                if (string.IsNullOrEmpty(key))
                    return;
                tzConfigManager.XmlString = TzUtils.DecodeString(value, key);
                tzConfigManager.LoadItem(this);
            }
            catch (ObbenixHaltException)
            {
                throw;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException(nameof(ObbenixData), ex);
            }
        }
    }
}
