/*
 * Reads an appSettings value by key. It first tries the web configuration when an HTTP context
 * exists, or the executable's configuration otherwise. If that gives nothing usable, it tries the
 * configuration file of the given assembly. Each lookup falls back to
 * ConfigurationManager.AppSettings when the key is absent from the opened file.
 */
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Configuration;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboiw : wbboiy
    {
        public string kffxal(string key, Assembly assembly)
        {
            return kffxal(key, assembly, "", wbboix.Online);
        }

        public string kffxal(string key, Assembly assembly, string source, wbboix sourceKind)
        {
            Configuration configuration;
            if (HttpContext.Current != null)
            {
                configuration = WebConfigurationManager.OpenWebConfiguration("");
            }
            else
            {
                configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            KeyValueConfigurationElement element = configuration.AppSettings.Settings.OfType<KeyValueConfigurationElement>().SingleOrDefault(item => item.Key == key);
            string result = ((element != null) ? element.Value : null) ?? ConfigurationManager.AppSettings[key];
            // Only a null, empty or whitespace-only result moves on to the assembly's
            // configuration.
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            // This overload opens the file at the assembly's location with ".config" appended, so
            // the assembly must have been loaded from a file on disk.
            configuration = ConfigurationManager.OpenExeConfiguration(assembly.Location);
            KeyValueConfigurationElement assemblyElement = configuration.AppSettings.Settings.OfType<KeyValueConfigurationElement>().SingleOrDefault(item => item.Key == key);
            result = ((assemblyElement != null) ? assemblyElement.Value : null) ?? ConfigurationManager.AppSettings[key];
            // This result may still be null or whitespace.
            return result;
        }

        public wbboiw()
        {
        }
    }
}
