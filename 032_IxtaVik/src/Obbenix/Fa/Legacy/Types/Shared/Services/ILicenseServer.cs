/*
 * Contracts for the license server and its instances. The server holds a status, a demo flag and
 * the current instance, initialises from a license with an optional file name, creates named
 * instances, lists all instances and resolves license codes by path. Instances expose license XML,
 * status and role values by path, and calls for importing, emergency codes and mobile devices.
 */
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    public interface ILicenseServer
    {
        TzLicenseStatus Status { get; }
        void InitLicense(TzLicenseInstance license, string licenseFileName = null);
        ILicenseServerInstance LicenseInstance { get; }
        ILicenseServerInstance CreateLicenseInstance(string name);
        string GetConnectionString();
        IEnumerable<TzLicenseInstance> AllInstances { get; }
        string GetLicenseCodeByPath(string filePath);
        bool IsDemo { get; set; }

        /*
         * Resets LicenseServer to its default state.
         */
        void Reset(string defaultUser = null);
    }

    public interface ILicenseServerInstance
    {
        string GetStatusValue(string path);
        string GetRoleValue(string path);
        string LicenseXML { get; }
        string GetCurrentInstallationCode();
        /// <summary>
        /// These calls return an int result; GetLastErrorMsg returns the last error text.
        /// </summary>
        int ImportXMLLicense(string xml);
        string GetLastErrorMsg();
        int Init();
        int Done();
        int ImportEmergency(string emergencyCode);
        int AddMobilityDevice(string computerName, string installCode);
        int RemoveMobilityDevice(string computerName, string installCode);
        DataTable GetMobileClientsList();
    }
}
