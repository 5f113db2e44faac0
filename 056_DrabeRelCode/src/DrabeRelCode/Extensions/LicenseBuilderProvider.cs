/*
 * Returns a new XmlLicenseBuilder on every call, under both the generic and non-generic provider
 * interfaces.
 */
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseBuilderProvider : ILicenseBuilderProvider<XmlLicense>, ILicenseBuilderProvider
    {
        public ILicenseBuilder GetLicenseBuilder()
        {
            var builder = new XmlLicenseBuilder();
            return builder;
        }
    }
}
