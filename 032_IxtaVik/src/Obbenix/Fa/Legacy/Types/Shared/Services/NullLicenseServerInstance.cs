using System;
using System.Data;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    /// <summary>
    /// This is a dummy implementation of a license instance server.
    /// </summary>
    public class NullLicenseServerInstance : ILicenseServerInstance
    {
        /// <summary>
        /// Gets the license XML.
        /// </summary>
        /// <value>The license XML.</value>
        public string LicenseXML
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Adds the mobility device.
        /// </summary>
        /// <param name="computerName">Name of the computer.</param>
        /// <param name="installCode">The install code.</param>
        /// <returns></returns>
        public int AddMobilityDevice(string computerName, string installCode)
        {
            // Calling this throws; tests relying on this instance must not use mobility devices.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Dones this instance.
        /// </summary>
        /// <returns></returns>
        public int Done()
        {
            // Zero is returned as the success result, with nothing to release.
            return 0;
        }

        /// <summary>
        /// Gets the current installation code.
        /// </summary>
        /// <returns></returns>
        public string GetCurrentInstallationCode()
        {
            // Same fixed code that the null server returns for license paths.
            return "XXXX-XXXX";
        }

        /// <summary>
        /// Gets the last error MSG.
        /// </summary>
        /// <returns></returns>
        public string GetLastErrorMsg()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the mobile clients list.
        /// </summary>
        /// <returns></returns>
        public DataTable GetMobileClientsList()
        {
            // No client list exists; callers get an exception rather than an empty table.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the role value.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public string GetRoleValue(string path)
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the status value.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public string GetStatusValue(string path)
        {
            return string.Empty;
        }

        /// <summary>
        /// Imports the emergency.
        /// </summary>
        /// <param name="emergencyCode">The emergency code.</param>
        /// <returns></returns>
        public int ImportEmergency(string emergencyCode)
        {
            // Emergency import is not available on this instance and always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Imports the XML license.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public int ImportXMLLicense(string xml)
        {
            // License XML import is not available either, so LicenseXML always stays empty.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        /// <returns></returns>
        public int Init()
        {
            // Reports success without doing any work.
            return 0;
        }

        /// <summary>
        /// Removes the mobility device.
        /// </summary>
        /// <param name="computerName">Name of the computer.</param>
        /// <param name="installCode">The install code.</param>
        /// <returns></returns>
        public int RemoveMobilityDevice(string computerName, string installCode)
        {
            // Throws just as AddMobilityDevice does.
            throw new NotImplementedException();
        }
    }
}
