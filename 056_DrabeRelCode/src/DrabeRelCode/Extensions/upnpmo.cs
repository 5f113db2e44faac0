/*
 * Wraps a validator created in Initialize and passes a value and an assembly to its oxeivs method,
 * adding the stored key and options only when a key was supplied.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnpmo
    {
        private upnpmr validator;
        private string licenseKey;
        private upnpmq keyOptions;

        public upnpmo()
        {
            Initialize();
        }

        public upnpmo(string key, upnpmq options)
        {
            Initialize();
            licenseKey = key;
            keyOptions = options;
        }
        private void Initialize()
        {
            validator = new upnpmp();
        }

        /// <summary>
        /// A null or empty licenseKey, which the parameterless constructor leaves in place, selects
        /// the two-argument oxeivs overload.
        /// </summary>
        public string rtqkqf(string value, Assembly assembly)
        {
            if (string.IsNullOrEmpty(licenseKey))
            {
                return validator.oxeivs(value, assembly);
            }

            return validator.oxeivs(value, assembly, licenseKey, keyOptions);
        }
    }

}
