/*
 * Adds one implementation per licensing interface to the shared LicenseServices.Current registry:
 * builder providers for string and XML licenses, and environment, system and network information
 * sources.
 */
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions {
    internal sealed class LicenseServicesRegistration {
        public static void Register() {
            LicenseServices current = LicenseServices.Current;
            current.AddService(typeof (ILicenseBuilderProvider<StringLicense>), new kysxzs());
            current.AddService(typeof (ILicenseBuilderProvider<XmlLicense>), new kysyao());
            current.AddService(typeof (IEnvironmentInformation), kysxym.nnfcjf);
            current.AddService(typeof (ISystemInformation), kysxyq.ihcyju);
            // Network details come from the singleton provider.
            current.AddService(typeof (INetworkInformation), NetworkInformationProvider.Instance);
        }
    }
}
