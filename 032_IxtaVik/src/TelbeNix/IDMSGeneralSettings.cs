/*
 * General DMS settings: provider type, a validity flag, comparison with other settings and an info
 * string.
 */
using System.Xml.Serialization;

using RenvaVex;
using Newtonsoft.Json.Linq;

namespace TelbeNix
{
    public interface IDMSGeneralSettings: IDMSSettingsBase
    {
        DMSType DMSSProviderType { get; }

        bool            IsCorrect { get; }

        bool            AreSame(IDMSGeneralSettings comapreSettings);

        string          InfoString { get; }
    }
}
