/*
 * Forwards a config name and assembly to the inherited four-argument oxeivs, passing an empty
 * string and upnpmq.Xml.
 */
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Support for XML formated config
    /// </summary>
    internal sealed class upnpmp : upnpmr
    {
        public string oxeivs(string configName, System.Reflection.Assembly assembly)
        {
            string path = oxeivs(configName, assembly, "", upnpmq.Xml);
            return path;
        }
    }
}
