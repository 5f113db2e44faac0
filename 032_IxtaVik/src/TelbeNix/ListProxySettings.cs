// The proxy settings of the ELO and Therefore archives: a filed document as the list based proxies pass it on.
namespace TelbeNix
{
    /// <summary>
    /// A filed document of the ELO archive as its proxy passes it on: the mask (list), the folder
    /// chain it is filed below (sub items), and the resolved folder (Path and its id ParentId,
    /// 0 while not resolved).
    /// </summary>
    [FileProxySettingsType(DMSType.ELO)]
    public class EloProxySettings : FileProxySettings, IBaseListFileProxySettings
    {
        public string ListID { get; set; }
        public string ListName { get; set; }
        public SubListItem[] SubItems { get; set; }
        public string Path { get; set; }
        public int ParentId { get; set; }
    }

    /// <summary>A filed document of the Therefore archive as its proxy passes it on: the category (list) and field values.</summary>
    [FileProxySettingsType(DMSType.Therefore)]
    public class ThereforeProxySettings : FileProxySettings, IBaseListFileProxySettings
    {
        public string ListID { get; set; }
        public string ListName { get; set; }
        public SubListItem[] SubItems { get; set; }
    }
}
