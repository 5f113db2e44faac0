/*
 * Looks up a setting by key and assembly through a wbboiw reader. It passes the stored source and
 * kind only when a non-empty source was given to the constructor.
 */
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboiv
    {
        private wbboiy settingsReader;

        private string source;

        private wbboix sourceKind;

        public wbboiv()
        {
            Initialize();
        }

        public wbboiv(string configSource, wbboix configKind)
        {
            Initialize();
            source = configSource;
            sourceKind = configKind;
        }

        private void Initialize()
        {
            settingsReader = new wbboiw();
        }

        public string kibmcx(string key, Assembly assembly)
        {
            if (string.IsNullOrEmpty(source))
            {
                // With no source, the reader's two-argument overload supplies its own defaults.
                return settingsReader.kffxal(key, assembly);
            }
            return settingsReader.kffxal(key, assembly, source, sourceKind);
        }
    }
}
